using Microsoft.IdentityModel.Tokens;

namespace Zenbeto.Common.Interfaces.Provided;

/// <summary>
/// Gives the key that signs the locally issued tokens.
/// </summary>
public interface ISecurityService
{
    Task<SecurityKey> GetIssuerSigningKeyAsync();
}
