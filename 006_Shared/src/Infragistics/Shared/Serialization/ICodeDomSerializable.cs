using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
    /// <summary>
    /// Interface extension for ICodeDomSerializable that allows an object to get notifications 
    /// when it and any child objects have been completely serialized or deserialized for single or multi element collection.
    /// </summary>
    public interface ICodeDomSerializableEX : ICodeDomSerializable
    {
        /// <summary>
        /// Called after the all the objects are deserialized and serialization has completed.
        /// </summary>
        /// <param name="manager"></param>
        void AfterDeserializationCompleted(IDesignerSerializationManager manager);

        /// <summary>
        /// Called after the object has been serialized and serialization has completed.
        /// </summary>
        /// <param name="manager"></param>
        void AfterSerializationCompleted(IDesignerSerializationManager manager);
    }

    #region ICodeDomSerializable Interface

    /// <summary>
    /// Interface that can be implemented on a class to implement the Code-DOM designer serialization
    /// interface to supplement the serialization of objects.
    /// </summary>
    public interface ICodeDomSerializable
    {
        /// <summary>
        /// Called after the object has been deserialized.
        /// </summary>
        /// <param name="manager"></param>
        void AfterDeserialize(IDesignerSerializationManager manager);

        /// <summary>
        /// Called before the object has been serialized.
        /// </summary>
        /// <param name="serializationInfo"></param>
        void BeforeSerialize(CodeDomSerializationInfo serializationInfo);

        /// <summary>
        /// Called after the object has been serialized.
        /// </summary>
        /// <param name="serializationInfo"></param>
        void AfterSerialize(CodeDomSerializationInfo serializationInfo);
    }
    #endregion //ICodeDomSerializable Interface
}
