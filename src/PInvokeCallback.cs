/// <summary>
/// Method of a MonoBehaviour that the native side calls back, by its object and method name, with
/// the result of a query.
/// </summary>
public delegate void PInvokeCallback(string result);

/// <summary>
/// Sent to native code as an int. The scripts name no query yet.
/// </summary>
public enum QueryType : int
{
}
