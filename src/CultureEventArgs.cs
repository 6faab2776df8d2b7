using System;
using System.Globalization;

/// <summary>
/// Carries a culture with an event.
/// </summary>
internal sealed class CultureEventArgs : EventArgs {
	/// <summary>
	/// The culture is fixed when the event is created and only read afterwards.
	/// </summary>
	private readonly CultureInfo culture;

	public CultureEventArgs(CultureInfo culture) {
		this.culture = culture;
	}

	public CultureInfo GetCulture() {
		return culture;
	}
}
