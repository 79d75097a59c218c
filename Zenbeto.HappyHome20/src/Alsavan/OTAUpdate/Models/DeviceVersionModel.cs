using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Alsavan.OTAUpdate.Models
{
    /// <summary>
    /// Firmware status of one device; equality compares only model, id, versions, release date,
    /// note, firmware id and size.
    /// </summary>
    public class DeviceVersionModel : IEquatable<DeviceVersionModel>
    {
        /// <summary>
        /// Gets or Sets DeviceModel
        /// </summary>
        [JsonPropertyName("deviceModel")]
        public string DeviceModel { get; set; }

        /// <summary>
        /// Gets or Sets DeviceId
        /// </summary>
        [JsonPropertyName("deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or Sets CurrentFwVersion
        /// </summary>
        [JsonPropertyName("currentFwVersion")]
        public string CurrentFwVersion { get; set; }

        /// <summary>
        /// Gets or Sets LatestFwVersion
        /// </summary>
        [JsonPropertyName("latestFwVersion")]
        public string LatestFwVersion { get; set; }

        /// <summary>
        /// Gets or Sets ReleaseDate
        /// </summary>
        [JsonPropertyName("releaseDate")]
        [JsonConverter(typeof(CustomDateTimeOffsetConverter))]
        public DateTimeOffset? ReleaseDate { get; set; }

        /// <summary>
        /// Gets or Sets ReleaseNote
        /// </summary>
        [JsonPropertyName("releaseNote")]
        public string ReleaseNote { get; set; }

        /// <summary>
        /// Gets or Sets FirmwareId
        /// </summary>
        [JsonPropertyName("firmwareId")]
        public string FirmwareId { get; set; }

        /// <summary>
        /// Gets or Sets FirmwareSize
        /// </summary>
        [JsonPropertyName("firmwareSize")]
        public long FirmwareSize { get; set; }

        /// <summary>
        /// Gets or Sets to Update
        /// </summary>
        [JsonPropertyName("toUpdate")]
        public bool ToUpdate { get; set; }

        /// <summary>
        /// Gets or Sets the forced flag
        /// </summary>
        [JsonPropertyName("forced")]
        public bool Forced { get; set; }

        /// <summary>
        /// gets or sets required version
        /// </summary>
        [JsonPropertyName("requiredVersion")]
        public string requiredVersion { get; set; }

        /// <summary>
        /// Gets the firmware url
        /// </summary>
        [JsonPropertyName("firmwareUrl")]
        public string FirmwareUrl { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DeviceFirmwareStatus {\n");
            sb.Append("  DeviceModel: ").Append(DeviceModel).Append("\n");
            sb.Append("  DeviceId: ").Append(DeviceId).Append("\n");
            sb.Append("  CurrentFwVersion: ").Append(CurrentFwVersion).Append("\n");
            sb.Append("  latestFwVersion: ").Append(LatestFwVersion).Append("\n");
            sb.Append("  ReleaseDate: ").Append(ReleaseDate).Append("\n");
            sb.Append("  ReleaseNote: ").Append(ReleaseNote).Append("\n");
            sb.Append("  FirmwareId: ").Append(FirmwareId).Append("\n");
            sb.Append("  FirmwareSize: ").Append(FirmwareSize).Append("\n");
            sb.Append("  FirmwareUrl: ").Append(FirmwareUrl).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonSerializer.Serialize(this);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match, so a subclass instance never equals a base instance.
            return obj.GetType() == GetType() && Equals((DeviceVersionModel)obj);
        }

        /// <summary>
        /// Returns true if DeviceVersionModel instances are equal
        /// </summary>
        /// <param name="other">Instance of DeviceVersionModel to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DeviceVersionModel other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Each field is equal when both are null or both hold equal values; ToUpdate, Forced,
            // requiredVersion and FirmwareUrl are ignored.
            return
                (
                    DeviceModel == other.DeviceModel ||
                    DeviceModel != null &&
                    DeviceModel.Equals(other.DeviceModel)
                ) &&
                (
                    DeviceId == other.DeviceId ||
                    DeviceId != null &&
                    DeviceId.Equals(other.DeviceId)
                ) &&
                (
                    CurrentFwVersion == other.CurrentFwVersion ||
                    CurrentFwVersion != null &&
                    CurrentFwVersion.Equals(other.CurrentFwVersion)
                ) &&
                (
                    LatestFwVersion == other.LatestFwVersion ||
                    LatestFwVersion != null &&
                    LatestFwVersion.Equals(other.LatestFwVersion)
                ) &&
                (
                    ReleaseDate == other.ReleaseDate ||
                    ReleaseDate != null &&
                    ReleaseDate.Equals(other.ReleaseDate)
                ) &&
                (
                    ReleaseNote == other.ReleaseNote ||
                    ReleaseNote != null &&
                    ReleaseNote.Equals(other.ReleaseNote)
                ) &&
                (
                    FirmwareId == other.FirmwareId ||
                    FirmwareId != null &&
                    FirmwareId.Equals(other.FirmwareId)
                ) &&
                (
                    FirmwareSize == other.FirmwareSize ||
                    FirmwareSize.Equals(other.FirmwareSize)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Combines the same fields as Equals so equal objects get equal hashes.
            unchecked // Overflow is fine, just wrap
            {
                // Null fields are skipped rather than mixed in as zero.
                int hashCode = 41;
                if (this.DeviceModel != null)
                    hashCode = hashCode * 59 + this.DeviceModel.GetHashCode();
                if (this.DeviceId != null)
                    hashCode = hashCode * 59 + this.DeviceId.GetHashCode();
                if (this.CurrentFwVersion != null)
                    hashCode = hashCode * 59 + this.CurrentFwVersion.GetHashCode();
                if (this.LatestFwVersion != null)
                    hashCode = hashCode * 59 + this.LatestFwVersion.GetHashCode();
                if (this.ReleaseDate != null)
                    hashCode = hashCode * 59 + this.ReleaseDate.GetHashCode();
                if (this.ReleaseNote != null)
                    hashCode = hashCode * 59 + this.ReleaseNote.GetHashCode();
                if (this.FirmwareId != null)
                    hashCode = hashCode * 59 + this.FirmwareId.GetHashCode();
                hashCode = hashCode * 59 + this.FirmwareSize.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Checks for equality of two <see cref="DeviceVersionModel"/> instances
        /// </summary>
        /// <param name="left">Instance of <see cref="DeviceVersionModel"/> to be compared</param>
        /// <param name="right">Instance of <see cref="DeviceVersionModel"/> to be compared</param>
        /// <returns>Boolean</returns>
        public static bool operator ==(DeviceVersionModel left, DeviceVersionModel right)
        {
            // Object.Equals handles null on either side before calling the overridden Equals.
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Checks for inequality of two <see cref="DeviceVersionModel"/> instances
        /// </summary>
        /// <param name="left">Instance of <see cref="DeviceVersionModel"/> to be compared</param>
        /// <param name="right">Instance of <see cref="DeviceVersionModel"/> to be compared</param>
        /// <returns>Boolean</returns>
        public static bool operator !=(DeviceVersionModel left, DeviceVersionModel right)
        {
            return !Object.Equals(left, right);
        }
    }
}
