namespace Zenbeto.Common.Poco;

/// <summary>
/// The empty result of a call that completes with no value.
/// </summary>
public struct Void
{
}
