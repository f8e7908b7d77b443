// VB's generated My.MyProject, which C# does not generate: the part's User object (the current user, whose name and
// roles PartsSecurity reads), made on first use.
namespace PartsPermissions.My
{
    internal static class MyProject
    {
        private static global::Microsoft.VisualBasic.ApplicationServices.User m_User;

        internal static global::Microsoft.VisualBasic.ApplicationServices.User User
        {
            get
            {
                if (m_User == null)
                {
                    m_User = new global::Microsoft.VisualBasic.ApplicationServices.User();
                }
                return m_User;
            }
        }
    }
}
