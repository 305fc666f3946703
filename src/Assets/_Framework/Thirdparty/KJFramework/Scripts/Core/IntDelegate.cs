/// <summary>
/// Callback type that takes one int and returns nothing.
/// </summary>
public delegate void IntDelegate(int value);
