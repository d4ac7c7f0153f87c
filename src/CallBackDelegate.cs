/// <summary>
/// The answer of a server request: error set with a message, or the result.
/// </summary>
public delegate void CallBackDelegate(bool error, object result);
