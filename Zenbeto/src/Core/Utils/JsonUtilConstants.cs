/*
 * Supplies defaults for the application: a freshly built list of six ThermoProfile entries, three
 * heating and three cooling. It also holds default ids, names, image names, a role string, a
 * channel id prefix and a media URL for container rooms, scene rooms, virtual zones and scenes.
 */
using System.Collections.Generic;
using Zenbeto.HappyHome20.ObjModel;

namespace Zenbeto.Core.Utils;

public static class JsonUtilConstants
{
    /// <summary>
    /// Each call builds new instances, so a caller can change the result without affecting later
    /// calls. Ids 0 to 2 are heating and 3 to 5 are cooling.
    /// </summary>
    static public List<ThermoProfile> defaultThermoProfiles()
    {
        // Season is stored as the enum name, so the strings are "heating" and "cooling". Cooling
        // values fall as the profile name goes from Eco to Comfort (24, 22, 21), the reverse of
        // heating (18, 20, 22).
        return
            [
                new ThermoProfile(){Id = 0, Name = "Eco", Value = 18, Season = ThermoregulationSeason.heating.ToString(), Color = "#ff73cf3f"},
                new ThermoProfile(){Id = 1, Name = "Precomfort", Value = 20, Season = ThermoregulationSeason.heating.ToString(), Color = "#ff73cf3f"},
                new ThermoProfile(){Id = 2, Name = "Comfort", Value = 22, Season = ThermoregulationSeason.heating.ToString(), Color = "#ff73cf3f"},
                new ThermoProfile(){Id = 3, Name = "Eco", Value = 24, Season = ThermoregulationSeason.cooling.ToString(), Color = "#ff73cf3f"},
                new ThermoProfile(){Id = 4, Name = "Precomfort", Value = 22, Season = ThermoregulationSeason.cooling.ToString(), Color = "#ff73cf3f"},
                new ThermoProfile(){Id = 5, Name = "Comfort", Value = 21, Season = ThermoregulationSeason.cooling.ToString(), Color = "#ff73cf3f"}
            ];
    }
    
    
    public static string mediaUrl = "https://media.example/icons";
    public static string containerRoomDefaultId = "123456789";
    public static string containerRoomDefaultNameImage = "altri_dispositivi.jpg";
    
    public static string sceneRoomDefaultName = "SceneRoom";
    public static string sceneRoomDefaultId = "987654321";
    
    public static string virtualZoneDefaultName = "VirtualZone";
    
    public static string defaultRoleHubSuperview = "installer";
    public static string sceneVirtualActuatorChannelIdPrefix = "Scene_";
    
    public static List<int> sceneDefaultIds = [66,67];
    
    public static List<string> sceneDefaultImages = [
        "defaultAlsavan/SceneVirtualActuator/Scene-Welcomeback.svg",
        "defaultAlsavan/SceneVirtualActuator/Scene-Getout.svg",
        "defaultAlsavan/SceneVirtualActuator/Scene-Jolly.svg"
        ];

    /// <summary>
    /// Private, and used here only to produce the Season strings through ToString.
    /// </summary>
    private enum ThermoregulationSeason
    {
        cooling = 0,
        heating = 1
    }
}
