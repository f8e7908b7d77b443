/*
 * Describes how a tool is sized for layout: whether it uses large images, shows its image, shows
 * its text, and where its caption sits relative to the image. The base type packs the three
 * booleans into one byte of bit flags. It defines value equality over that byte plus the caption
 * placement, so two separate instances built from the same inputs compare equal. The ribbon
 * subtype derives all four values from a RibbonToolSize and exposes one shared instance per size.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
    {
        #region ToolSizeInfo

        /// <summary/>
        protected internal abstract class ToolSizeInfo
        {
            #region Member Vars

            /// <summary>
            /// Each flag has its own bit (1, 2 and 4), so flags combine with | and are tested with
            /// &amp; independently.
            /// </summary>
            private const byte UseLargeImagesFlag = 1;
            private const byte DisplayImageFlag = 1 << 1;
            private const byte DisplayTextFlag = 1 << 2;

            /// <summary>
            /// Starts at zero, so any flag the constructor does not set reads back as false.
            /// </summary>
            private byte flags;

            // AS 1/16/06
            private Infragistics.Win.TextPlacement captionPlacement;

            #endregion //Member Vars

            #region Constructor

            internal ToolSizeInfo(bool useLargeImages, bool displayImage, bool displayText, Infragistics.Win.TextPlacement captionPlacement)
            {
                if (useLargeImages)
                    this.flags |= UseLargeImagesFlag;

                if (displayImage)
                    this.flags |= DisplayImageFlag;

                if (displayText)
                    this.flags |= DisplayTextFlag;

                // AS 1/16/06
                this.captionPlacement = captionPlacement;
            }

            #endregion //Constructor

            #region Properties

            /// <summary/>
            public bool UseLargeImages
            {
                get { return (this.flags & UseLargeImagesFlag) != 0; }
            }



            /// <summary/>
            public bool DisplayImage
            {
                get { return (this.flags & DisplayImageFlag) != 0; }
            }



            /// <summary/>
            public bool DisplayText
            {
                get { return (this.flags & DisplayTextFlag) != 0; }
            }

            // AS 1/16/06
            /// <summary/>
            public Infragistics.Win.TextPlacement CaptionPlacement
            {
                get { return this.captionPlacement; }
            }

            #endregion //Properties

            #region Methods

            /// <summary/>
            public override bool Equals(object obj)
            {
                // ok if they are references to the same object
                if (object.ReferenceEquals(obj, this))
                    return true;

                // check types first
                ToolBase.ToolSizeInfo rtsi = obj as ToolBase.ToolSizeInfo;

                // Accepts any ToolSizeInfo, including a subclass, and compares only flags and
                // caption placement. A field added by a subclass, such as the ribbon ToolSize,
                // takes no part.
                return rtsi != null &&

                            // all local fields
                            rtsi.flags == this.flags &&

                            // AS 1/16/06 - interface demand
                            rtsi.captionPlacement == this.captionPlacement;
            }

            /// <summary/>
            public override int GetHashCode()
            {
                // Hashing only the flags keeps equal instances on equal hash codes, because Equals
                // also requires equal flags. Instances that differ only in caption placement share
                // a hash.
                return this.flags;
            }

            #endregion //Methods
        }

        #endregion // ToolSizeInfo

        #region RibbonToolSizeInfo
        /// <summary/>
        protected internal class RibbonToolSizeInfo : ToolBase.ToolSizeInfo
        {
            #region Member Vars
            private RibbonToolSize toolSize;
            #endregion //Member Vars

            #region Constructor
            /// <summary>
            /// Large sets the large image flag and BelowImage placement; every other size gets
            /// RightOfImage. The image flag is always set, and text is shown for every size but
            /// ImageOnly. Traced through: ImageOnly gives flags 2 with RightOfImage, Normal gives 6
            /// with RightOfImage, and Large gives 7 with BelowImage, so the three shared instances
            /// never compare equal.
            /// </summary>
            internal RibbonToolSizeInfo(RibbonToolSize toolSize)
                : base(toolSize == RibbonToolSize.Large,
                        true,
                        // in addition to having the option explicitly defined, we should turn the
                        // image only option most likely in situations where it could not only be specified
                        // by the intrinsics
                        toolSize != RibbonToolSize.ImageOnly,
                        // AS 1/20/06 BR09230
                        toolSize == RibbonToolSize.Large ? Infragistics.Win.TextPlacement.BelowImage : Infragistics.Win.TextPlacement.RightOfImage)
            {
                this.toolSize = toolSize;
            }
            #endregion //Constructor

            #region Properties
            /// <summary/>
            public RibbonToolSize ToolSize
            {
                get { return this.toolSize; }
            }

            #endregion //Properties

            #region Methods
            #region SizeImageOnly
            /// <summary>
            /// One shared instance per size, built once when the type is initialized and returned
            /// by ImageOnly, Normal and Large. Repeated reads of the same property return the same
            /// object.
            /// </summary>
            private static ToolBase.RibbonToolSizeInfo sizeImageOnly = new ToolBase.RibbonToolSizeInfo(RibbonToolSize.ImageOnly);
            private static ToolBase.RibbonToolSizeInfo sizeNormal = new ToolBase.RibbonToolSizeInfo(RibbonToolSize.Normal);
            private static ToolBase.RibbonToolSizeInfo sizeLarge = new ToolBase.RibbonToolSizeInfo(RibbonToolSize.Large);

            /// <summary/>
            public static ToolBase.RibbonToolSizeInfo ImageOnly { get { return ToolBase.RibbonToolSizeInfo.sizeImageOnly; } }
            /// <summary/>
            public static ToolBase.RibbonToolSizeInfo Normal { get { return ToolBase.RibbonToolSizeInfo.sizeNormal; } }
            /// <summary/>
            public static ToolBase.RibbonToolSizeInfo Large { get { return ToolBase.RibbonToolSizeInfo.sizeLarge; } }
            #endregion //SizeImageOnly
            #endregion //Methods
        }
        #endregion RibbonToolSizeInfo
    }
}
