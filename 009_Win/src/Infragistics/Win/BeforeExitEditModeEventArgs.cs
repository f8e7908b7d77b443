using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	///   <para>Provides data for the <b>BeforeExitEditMode</b> event.</para>
	/// </summary>
	/// <remarks>
	/// <p class="body">When <em>ApplyChanges</em> is false, changes made in EditMode are discarded and exiting EditMode is not canceled while the value of <em>IsForcingExit</em> does not affect exiting EditMode. If <em>ApplyChanges</em> is true and <em>IsForcingExit</em> is true, changes made in EditMode are applied and exiting EditMode is not canceled. If <em>ApplyChanges </em>is false and <em>IsForcingExit</em> is true, the changes that users are currently in the process of typing are applied temporarily and kept for future Edit Mode, and exiting Edit Mode is canceled even though internally it is not honored.</p>
	/// </remarks>
	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private bool applyChanges;
		private bool isForcingExit;

		/// <summary>
		///   <para>Indicates whether the changes made while in Edit Mode are to be applied or cancelled.</para>
		/// </summary>
		/// <value><p class="code">True</p> if changes made in Edit Mode are to be applied. If the value is <p class="code">False</p>, changes made in Edit Mode are cancelled.</value>
		public bool ApplyChanges
		{
			get
			{
				return this.applyChanges;
			}
		}

		/// <summary>
		///   <para>Indicates whether forcing the exit from Edit Mode is requested.</para>
		/// </summary>
		/// <value><p class="code">True</p> if request for forced exit from Edit Mode was made. Otherwise returns <p class="code">False</p>.</value>
		/// <remarks>
		/// <p class="body">When the value is <p class="code">False</p>, the value of that property is ignored by the control and the changes that the user is in the process of making are applied temporarily.</p>
		/// <p class="body">When <em>IsForcingExit</em> is <p class="code">True</p> and <em>ApplyChanges </em>is <p class="code">True</p>, tout property is also ignored by the control the changes that the user is in the process of making are applied permanently.</p>
		/// </remarks>
		public bool IsForcingExit
		{
			get
			{
				return this.isForcingExit;
			}
		}

        /// <summary>
        /// Constructor
        /// </summary>
		public BeforeExitEditModeEventArgs( bool applyChanges )
		{
			this.applyChanges = applyChanges;
		}

        /// <summary>
        /// Constructor
        /// </summary>
		public BeforeExitEditModeEventArgs( bool applyChanges, bool isForcingExit ) : this( applyChanges )
		{
			this.isForcingExit = isForcingExit;
		}
	}
}
