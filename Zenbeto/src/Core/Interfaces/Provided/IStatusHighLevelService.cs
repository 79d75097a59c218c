/*
 * Declares one async operation taking a hub id and a list of function channel, property and
 * old-value tuples.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Iot = Zenbeto.HappyHome20.ObjModel;
namespace Zenbeto.Core.Interfaces.Provided
{
    public interface IStatusHighLevelService
    {
        Task GetLogicalPropertiesByHub(string hubIdentifier, IList<(string functionChannel, string property, object old)> properties);
    }
}
