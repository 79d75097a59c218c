/*
 * Record pairing a hub identifier with a list of permission objects.
 */
using System.Collections.Generic;
using Zenbeto.HappyHome20.ObjModel.Security;

namespace Zenbeto.Core.EventContracts.Elasticsearch
{
    public record PermissionStoreRequest(string HubIdentifier, List<Permission> Permissions);
}
