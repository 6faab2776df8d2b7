/// <summary>
/// Event handler shape whose arguments are a PayloadEventArgs.
/// </summary>
internal delegate void ValueEventHandler(object sender, PayloadEventArgs e);
