/*
 * Exercises the Infragistics.Shared sub-object, serialization and licensing types through small
 * test types declared here. Parent owns a Child and hooks the child's change event, so a Text
 * change on the child is re-raised by the parent with the child's notice as its trigger. Child
 * writes its fields by name in GetObjectData and reads them back by the same names in its
 * serialization constructor, which is what the SOAP round trip relies on. LicensedComponent
 * carries a test licence attribute, and SavedKeyContext feeds the provider whatever key a test
 * chooses, null included.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 006_Shared (Infragistics.Shared) the grid, status bar and editors rest on:
    // property-change notifications travel up the chain of sub-objects, sub-objects survive the SOAP
    // round trip the grid layout is saved and loaded with, and the licence check stays in force.
    public class Shared006Tests
    {
        #region Sub-objects used by the tests

        /// <summary>
        /// Property ids are plain enums; NotifyPropChange takes one, and the parent's id wraps the
        /// child's in the chain the tests search.
        /// </summary>
        public enum ChildPropId { Text }

        public enum ParentPropId { Child }

        [Serializable]
        public class Child : SubObjectBase, ISerializable
        {
            private string text;
            private ChildPropId kind;

            public Child() { }

            /// <summary>
            /// Entries are matched by name, so their order in the stream does not matter and
            /// unknown names are skipped; a field whose entry is absent keeps its default.
            /// </summary>
            protected Child(SerializationInfo info, StreamingContext context)
            {
                foreach (SerializationEntry entry in info)
                {
                    switch (entry.Name)
                    {
                        case "Text":
                            this.text = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                            break;
                        case "Kind":
                            this.kind = (ChildPropId)Utils.DeserializeProperty(entry, typeof(ChildPropId), ChildPropId.Text);
                            break;
                        // TagSerializationName comes from SubObjectBase, so the tag is restored
                        // under the same name SerializeTag writes it with.
                        case TagSerializationName:
                            this.DeserializeTag(entry);
                            break;
                    }
                }
            }

            public string Text
            {
                get { return this.text; }
                set
                {
                    this.text = value;
                    // Raising the change after the field is set lets listeners read the new value;
                    // the parent's handler hears it through SubObjectPropChanged.
                    this.NotifyPropChange(ChildPropId.Text);
                }
            }

            /// <summary>
            /// Kind has no setter, so outside deserialization it stays at the enum's default,
            /// ChildPropId.Text.
            /// </summary>
            public ChildPropId Kind
            {
                get { return this.kind; }
            }

            /// <summary>
            /// The names written here must match the cases of the serialization constructor, or a
            /// value is silently dropped on load.
            /// </summary>
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                Utils.SerializeProperty(info, "Text", this.text);
                Utils.SerializeProperty(info, "Kind", this.kind);
                this.SerializeTag(info);
            }
        }

        public class Parent : SubObjectBase
        {
            public readonly Child Child = new Child();

            public Parent()
            {
                // Without this subscription a child change would never reach
                // OnSubObjectPropChanged, and the parent's listeners would hear nothing.
                this.Child.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
            {
                // Passing the child's notice as the trigger builds the chain that FindPropId,
                // FindSource and FindTrigger walk in the first test.
                this.NotifyPropChange(ParentPropId.Child, propChange);
            }
        }

        [UltraLicenseTest("LicensedComponent")]
        [LicenseProvider(typeof(UltraLicenseProvider))]
        public class LicensedComponent
        {
        }

        [AttributeUsage(AttributeTargets.Class)]
        public sealed class UltraLicenseTestAttribute : UltraLicenseBaseAttribute
        {
            public UltraLicenseTestAttribute(string componentName) : base(componentName) { }

            public override UltraProductInfoBase[] GetLicensedWithProducts()
            {
                return new UltraProductInfoBase[]
                {
                    new UltraProductInfo("NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x", "9201",
                        new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.NETAdvantage, 10, 2),
                };
            }
        }

        // The key a licensed application would carry, handed to the provider as a saved key.
        private class SavedKeyContext : LicenseContext
        {
            private readonly string key;

            public SavedKeyContext(string key) { this.key = key; }

            /// <summary>
            /// The key is returned for every type and assembly; a null key stands for an
            /// application with no saved licence.
            /// </summary>
            public override string GetSavedLicenseKey(Type type, System.Reflection.Assembly resourceAssembly)
            {
                return this.key;
            }
        }

        #endregion // Sub-objects used by the tests

        [Fact]
        public void ChildPropertyChangeReachesParentListenersWithTheTriggerChain()
        {
            Parent parent = new Parent();
            PropChangeInfo received = null;
            parent.SubObjectPropChanged += delegate(PropChangeInfo info) { received = info; };

            parent.Child.Text = "Doc_scan";

            Assert.NotNull(received);
            // The outer notice comes from the parent with the parent's id, while the child's own
            // notice is reachable only through the chain.
            Assert.Same(parent, received.Source);
            Assert.Equal(ParentPropId.Child, received.PropId);
            Assert.Same(parent.Child, received.FindPropId(ChildPropId.Text).Source);
            Assert.Same(parent.Child, received.FindSource(typeof(Child)));
            Assert.Same(received.Trigger, received.FindTrigger(parent.Child));
        }

        [Fact]
        public void DisposingASubObjectTellsItsOwnerAndStopsItsNotifications()
        {
            Parent parent = new Parent();
            SubObjectBase disposedChild = null;
            parent.Child.SubObjectDisposed += delegate(SubObjectBase notifier) { disposedChild = notifier; };

            parent.Child.Dispose();

            Assert.Same(parent.Child, disposedChild);
            // After Dispose the setter throws instead of notifying, so a disposed child can no
            // longer reach its owner.
            Assert.Throws<ObjectDisposedException>(() => parent.Child.Text = "after dispose");
        }

        [Fact]
        public void SubObjectSurvivesTheSoapRoundTripLayoutsAreSavedWith()
        {
            Child child = new Child();
            child.Text = "Account 1001";
            child.Tag = 42;

            // The Persistence context matches how layouts are written to storage; the Binder from
            // Infragistics.Shared.Serialization resolves the types on load.
            SoapFormatter formatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence));
            formatter.Binder = new Binder();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, child);
            // The stream is rewound, since Deserialize reads from the current position, which is
            // its end after Serialize.
            stream.Position = 0;
            Child loaded = (Child)formatter.Deserialize(stream);

            Assert.Equal("Account 1001", loaded.Text);
            Assert.Equal(ChildPropId.Text, loaded.Kind);
            // Tag holds a boxed int, and Assert.Equal compares it by value after the round trip.
            Assert.Equal(42, loaded.Tag);
        }

        // Appearance.Cursor is written with SerializeProperty and read back with DeserializeProperty.
        [Fact]
        public void CursorPropertyReadsBackAsTheCursorItWasWrittenAs()
        {
            SerializationInfo info = new SerializationInfo(typeof(Child), new FormatterConverter());
            Utils.SerializeProperty(info, "Cursor", Cursors.Hand);

            // The info holds the single Cursor entry; Assert.Same requires the stock Cursors.Hand
            // instance itself to come back, not an equal copy.
            foreach (SerializationEntry entry in info)
                Assert.Same(Cursors.Hand, Utils.DeserializeProperty(entry, typeof(Cursor), null));
        }

        [Fact]
        public void ProviderThrowsFileNotFoundWhenNoLicenceIsFound()
        {
            UltraLicenseProvider provider = new UltraLicenseProvider();

            Assert.Throws<FileNotFoundException>(() =>
                provider.GetLicense(new SavedKeyContext(null), typeof(LicensedComponent), null, true));
        }

        [Fact]
        public void ProviderRefusesAKeyOfNoListedProduct()
        {
            UltraLicenseProvider provider = new UltraLicenseProvider();

            Assert.Throws<LicenseException>(() =>
                provider.GetLicense(new SavedKeyContext("5301-0000-0000"), typeof(LicensedComponent), null, true));
            // The same key with allowExceptions false gives a null licence instead of an
            // exception.
            Assert.Null(provider.GetLicense(new SavedKeyContext("5301-0000-0000"), typeof(LicensedComponent), null, false));
        }

        [Fact]
        public void ControlsValidationWithoutLicenceEndsInFileNotFound()
        {
            // what every control constructor does; it squashes only FileNotFoundException
            Assert.Throws<FileNotFoundException>(() => LicenseManager.Validate(typeof(LicensedComponent), new LicensedComponent()));
        }
    }
}
