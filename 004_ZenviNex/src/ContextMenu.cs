using ZenviNex;

    internal sealed class PrimaryRecordFactory : ContextBase
    {
        public PrimaryRecordFactory(IImageFrame cell, string text, string keyName)
            : base(cell, text, keyName)
        {
        }

        /// <summary>
        /// The primary frame is created by the owning frame's factory; the context argument is not
        /// used.
        /// </summary>
        protected override IImageFrame Resolve(ICustomContext context)
        {
            return GetFrame().GetFactory().GetBrightened();
        }
    }

    internal sealed class SecondaryRecordFactory : ContextBase
    {
        public SecondaryRecordFactory(IImageFrame cell, string text, string keyName)
            : base(cell, text, keyName)
        {
        }

        /// <summary>
        /// Mirrors the primary factory but creates the secondary frame.
        /// </summary>
        protected override IImageFrame Resolve(ICustomContext context)
        {
            return GetFrame().GetFactory().GetContrasted();
        }
    }
