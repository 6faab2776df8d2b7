using ZenviNex;

/// <summary>
/// Bootstrap for the viewer that supplies a log4net logging source and the startup module to the
/// base bootstrap.
/// </summary>
internal sealed class AppBootstrap : ApplicationBootstrap {

  private static AppBootstrap appApplicationBootstrap;

  /// <summary>
  /// The internal constructor to create an instance of this type.
  /// </summary>
  internal AppBootstrap() : base(null) {
  }

  #region Overridable Protected Methods

  /// <summary>
  /// Called when <see cref="CreateLoggingSource"/> is being executed; 
  /// sub-class can override this method to initialize their own logging source 
  /// implementation type.
  /// </summary>
  /// <returns>
  /// The <see cref="ILoggingSource"/> implementation type.
  /// </returns>
  protected override ILoggingSource CreateLoggingSource() {
    return new Log4NetLoggingSource(this.LoggingHandler);
  }

  /// <summary>
  /// Called when <see cref="CreateStartupModule"/> is being executed; sub-class
  /// can override this method to initialize their own startup module type.
  /// </summary>
  /// <returns>
  /// The <see cref="IApplicationModule"/> implementation type.
  /// </returns>
  protected override IApplicationModule CreateStartupModule() {
    // The startup module type is created fresh on every call; the base decides when this runs.
    return new StartupModule();
  }

  #endregion

  #region Static Methods

  /// <summary>
  /// This method returns a singleton instance of <see cref="ApplicationBootstrap"/>
  /// class.
  /// </summary>
  /// <returns>
  /// The singleton instance of this <see cref="ApplicationBootstrap"/> type.
  /// </returns>
  internal static AppBootstrap GetInstance() {
    // Lazy creation without a lock, so two threads calling at once on first use could each build
    // an instance and one would be lost.
    if (appApplicationBootstrap == null) {
      appApplicationBootstrap = new AppBootstrap();
    }
    return appApplicationBootstrap;
  }

  #endregion
}
