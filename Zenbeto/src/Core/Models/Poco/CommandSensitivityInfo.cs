#if NETCOREAPP
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using FluentResults;
using Microsoft.Extensions.Logging;
#endif
using Zenbeto.HappyHome20.ObjModel;

namespace Zenbeto.Core.Models.Poco
{
    public class CommandSensitivityInfo
    {
        public string ClusterIdAndCmdId { get; set; }
        public string CommandName { get; set; }
        public ActuationModes ActuationMode { get; set; }
    }
}
