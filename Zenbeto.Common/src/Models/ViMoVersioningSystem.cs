/*
 * Immutable pair of a version string and the subsystem it belongs to.
 */
namespace Zenbeto.Common.Models
{
    public record ViMoVersioningSystem(string Version, string SubSystem);
}
