using ZenviNex;

    internal sealed class PrimaryRecordFactory : ContextBase
    {
        public PrimaryRecordFactory(IImageFrame cell, string text, string keyName)
            : base(cell, text, keyName)
        {
        }

        /// <summary>
        /// The picture turned a quarter turn counter-clockwise (the owning frame's factory's
        /// GetBrightened); the context argument is not used.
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
        /// The picture turned a quarter turn clockwise (the factory's GetContrasted).
        /// </summary>
        protected override IImageFrame Resolve(ICustomContext context)
        {
            return GetFrame().GetFactory().GetContrasted();
        }
    }
