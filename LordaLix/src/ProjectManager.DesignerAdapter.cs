/*
 * Declares what every clipboard item exposes: its Id and object level, image path and images,
 * name, item and resource directories, the resources it uses and two nullable flags. Only
 * MembershipProject can be set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using commComponents;

namespace LordaLix
{
    internal interface IClipboardItem
    {
        string Id { get; }
        Clipboard.ClipboardLiveItem.ObjectLevel LevelType { get; }
        string ImagePath { get; }
        Image Image { get; }
        Image ImageLittle { get; }
        string Name { get; }
        string MembershipProject { get; set; }
        DirectoryInfo ItemDirectoryInfo { get; }
        DirectoryInfo ItemResourceDirectoryInfo { get; }
        bool? ContainsResources { get; }
        Dictionary<string, UIGraphicState> UsedResources { get; }
        bool? NeedPopUp { get; }
    }
}
