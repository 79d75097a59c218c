/*
 * Holds Form1's nested helper types: delegate types and enums, the balloon popup's outline and
 * click handling, a message filter that closes that balloon, and a layout helper for scene
 * objects. The balloon pieces are linked through the popup form's type: the filter ignores any
 * press whose window handle maps to an UpdateBalloonPopupForm. LayoutGroup.SetTopLeft reads Bounds
 * and subtracts its corner from the target point. It passes the difference to Move, which shifts
 * each object's Posizione and passes the new posX/posY strings to setObjectPropertyByGuid for that
 * object's guid.
 */
using commComponents;
using Pulsar.UI.Controls;
using LordaLix.TranslatorTool;
using LordaLix.TranslatorTool.Culture;
using sysComponents;
using sysComponents.Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using calnoRel;
using UIComponents;
using UIComponents.UIGroups;
using UndoMethods;

namespace LordaLix
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Parameterless delegate types, each returning a string-keyed dictionary, enumerable or tuple
    /// when invoked.
    /// </summary>
    public delegate Dictionary<string, ComponentInfo> GetAddressBookGroupsListDelegate();

    public delegate Dictionary<string, ComponentInfo> GetFunctionsNameDelegate();

    public delegate Dictionary<string, ComponentInfo> GetLanguagesDelegate();

    public delegate Dictionary<string, SysGatewayMQTTClient> GetMQTTClients();

    public delegate Dictionary<string, string> GetMqttServerCredentials();

    public delegate Dictionary<string, SysGatewayMQTTServerInterfaces> GetMqttServerInterfacesDelegate();

    public delegate IEnumerable<string> GetPageNamesDelegate();

    public delegate Dictionary<string, ComponentInfo> GetPopupsNameDelegate();

    public delegate Dictionary<string, ComponentInfo> GetUsersListDelegate();

    public delegate Dictionary<string, ComponentInfo> GetWebBrowsersDelegate();

    internal enum Language : int
    {
      French,
      Germany,
      English,
      Italian,
      Oland,
      Russian,
    }

    public delegate void SetTranslationValueWhileAppliedLanguageDelegate(
      ITranslatableComponent instance,
      string workingAreaLabel);

    private enum SystemMoveDirection
    {
      Top,
      Up,
      Down,
      Bottom,
    }

    public delegate Tuple<bool, int, int[]> TryGetProjectLanguagesDelegate();

    private delegate void d_refresh();

    private enum orientation
    {
      landscape,
      list,
      grid,
    }

    /// <summary>
    /// The Description attributes carry display text for each ratio; NULL has no Description.
    /// </summary>
    public enum pageRatio
    {
      [Description("Rapporto 4:3")]
      _43,
      [Description("Rapporto 16:9")]
      _169,
      [Description("Formato 3:1 (Envision)")]
      _envision,
      [Description("Formato compromesso (firmware versioni precedenti alla 1.4)")]
      compomised,
      NULL,
    }



    public delegate void repaintDel();

    private partial class UpdateBalloonPopupForm : Form
    {
      /// <summary>
      /// Builds a rounded rectangle with a downward triangular tail near the right edge, tracing
      /// clockwise from the top-left corner. For w = 200 and h = 60, the body is 50 high, and the
      /// tail's base spans x + 172 to x + 186 with its tip at (x + 179, y + 60).
      /// </summary>
      private System.Drawing.Drawing2D.GraphicsPath CreateBalloonPath(int x, int y, int w, int h)
      {
        int tailHeight = 10;
        int bodyHeight = h - tailHeight;
        int tailWidth = 14;
        int tailX = w - 28;
        System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
        int radius = 8;
        int diameter = radius * 2;
        // GDI+ arc angles run clockwise from the positive x-axis, so starting at 180° and sweeping
        // 90° draws the top-left corner.
        path.AddArc(x, y, diameter, diameter, 180f, 90f);
        path.AddArc(x + w - diameter, y, diameter, diameter, 270f, 90f);
        path.AddLine(x + w, y + radius, x + w, y + bodyHeight - radius);
        path.AddArc(x + w - diameter, y + bodyHeight - diameter, diameter, diameter, 0f, 90f);
        // The bottom edge runs right to left and breaks for the tail: across to the tail's right
        // base, down to the tip at y + h, then back up to its left base.
        path.AddLine(x + w - radius, y + bodyHeight, x + tailX + tailWidth, y + bodyHeight);
        path.AddLine(x + tailX + tailWidth, y + bodyHeight, x + tailX + tailWidth / 2, y + h);
        path.AddLine(x + tailX + tailWidth / 2, y + h, x + tailX, y + bodyHeight);
        path.AddLine(x + tailX, y + bodyHeight, x + radius, y + bodyHeight);
        path.AddArc(x, y + bodyHeight - diameter, diameter, diameter, 90f, 90f);
        path.AddLine(x, y + bodyHeight - radius, x, y + radius);
        path.CloseFigure();
        return path;
      }

      protected override void OnMouseClick(MouseEventArgs e)
      {
        // The base call runs first, so the form still raises its normal MouseClick event before
        // the stored action runs.
        base.OnMouseClick(e);
        _onClickAction?.Invoke();
      }

      /// <summary>
      /// The fields stay in declared order with one-byte packing, so the struct is four contiguous
      /// bytes with no padding.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, Pack = 1)]
      private struct BLENDFUNCTION
      {
        public byte BlendOp;

        public byte BlendFlags;

        public byte SourceConstantAlpha;

        public byte AlphaFormat;
      }
    }

    private class BalloonDismissMessageFilter : IMessageFilter
    {
      private readonly System.Action _onDismiss;

      private readonly DateTime _allowDismissAfterUtc;

      /// <summary>
      /// Button-down messages: the first three are for the client area, the NC ones for the title
      /// bar and border.
      /// </summary>
      private const int WM_LBUTTONDOWN = 513;

      private const int WM_RBUTTONDOWN = 516;

      private const int WM_MBUTTONDOWN = 519;

      private const int WM_NCLBUTTONDOWN = 161;

      private const int WM_NCRBUTTONDOWN = 164;

      private const int WM_NCMBUTTONDOWN = 167;

      public BalloonDismissMessageFilter(System.Action onDismiss, int gracePeriodSeconds = 10)
      {
        _onDismiss = onDismiss;
        // The cutoff is fixed once, at construction. With the default of 10 seconds, presses in
        // the first 10 seconds after the filter is created are ignored. UTC keeps the comparison
        // free of daylight-saving jumps.
        _allowDismissAfterUtc = DateTime.UtcNow.AddSeconds(gracePeriodSeconds);
      }

      /// <summary>
      /// Any mouse-button press outside the balloon, in a client or non-client area, dismisses it
      /// once the grace period has passed; earlier presses are ignored. A press on the balloon goes
      /// on to its click, which opens the updates window.
      /// </summary>
      public bool PreFilterMessage(ref Message m)
      {
        if (m.Msg == 513 || m.Msg == 516 || m.Msg == 519 || m.Msg == 161 || m.Msg == 164 || m.Msg == 167)
        {
          // Control.FromHandle returns null for windows that no Control wraps, so presses on them
          // count as outside the balloon.
          if (DateTime.UtcNow >= _allowDismissAfterUtc && !(Control.FromHandle(m.HWnd) is UpdateBalloonPopupForm))
          {
            _onDismiss?.Invoke();
          }
        }
        // Returning false never consumes the message, so the press that dismisses the balloon
        // still reaches the control that was clicked.
        return false;
      }
    }

    /// <summary>
    /// One movable layout item: either a single main object or a group with child objects, plus an
    /// optional separate label.
    /// </summary>
    private class LayoutGroup
    {
      public UIflashObj MainObject { get; set; }

      public UIScritta LabelObject { get; set; }

      public UIGroup Group { get; set; }

      public UIflashObj[] ChildObjects { get; set; }

      public int GroupOriginX { get; set; }

      public int GroupOriginY { get; set; }

      public int GroupWidth { get; set; }

      public int GroupHeight { get; set; }

      public System.Drawing.Size EffectiveMainSize { get; set; }

      public System.Drawing.Size EffectiveLabelSize { get; set; }

      public Rectangle Bounds
      {
        get
        {
          // For a group, Bounds returns the stored origin and size as they are; it does not
          // measure the children, integrated text or label.
          if (Group != null)
          {
            return new Rectangle(GroupOriginX, GroupOriginY, GroupWidth, GroupHeight);
          }
          int posX = MainObject.Posizione.X;
          int posY = MainObject.Posizione.Y;
          // 60 is used when the main object has no XmlElement node or lacks the size attributes.
          int width = 60;
          int height = 60;
          if (MainObject.my_node is XmlElement xmlElement)
          {
            if (xmlElement.HasAttribute("obj_width"))
            {
              // A failed TryParse sets width to 0, and the check below then falls back to
              // obj_size.
              int.TryParse(xmlElement.GetAttribute("obj_width"), out width);
            }
            if (xmlElement.HasAttribute("obj_height"))
            {
              int.TryParse(xmlElement.GetAttribute("obj_height"), out height);
            }
          }
          if (width <= 0)
          {
            width = MainObject.obj_size.Width;
          }
          if (height <= 0)
          {
            height = MainObject.obj_size.Height;
          }
          // Scala is a percentage, so 150 turns a width of 80 into 120. Zero or negative values
          // are treated as 100%.
          double scale = MainObject.Scala / 100.0;
          if (scale <= 0.0)
          {
            scale = 1.0;
          }
          width = (int)Math.Round((double)width * scale);
          height = (int)Math.Round((double)height * scale);
          int left = posX;
          int top = posY;
          int right = posX + width;
          int bottom = posY + height;
          if (MainObject.SupportIntegratedText() && MainObject.text_position != UISceneTextPosition.hidden)
          {
            Size size = MeasureIntegratedTextSize(MainObject);
            // Text sits 5 pixels from the object. For a "top" caption 14 high on an object at y =
            // 100, top becomes 81. The text is centred on the object, so with a width of 60 and a
            // text width of 100, left extends 20 pixels past posX.
            int gap = 5;
            switch (MainObject.text_position)
            {
              case UISceneTextPosition.top:
                {
                  top = Math.Min(top, posY - size.Height - gap);
                  int textX = posX + (width - size.Width) / 2;
                  left = Math.Min(left, textX);
                  right = Math.Max(right, textX + size.Width);
                  break;
                }
              case UISceneTextPosition.bottom:
                {
                  bottom = Math.Max(bottom, posY + height + gap + size.Height);
                  int textX = posX + (width - size.Width) / 2;
                  left = Math.Min(left, textX);
                  right = Math.Max(right, textX + size.Width);
                  break;
                }
              case UISceneTextPosition.left:
                {
                  left = Math.Min(left, posX - size.Width - gap);
                  int textY = posY + (height - size.Height) / 2;
                  top = Math.Min(top, textY);
                  bottom = Math.Max(bottom, textY + size.Height);
                  break;
                }
              case UISceneTextPosition.right:
                {
                  right = Math.Max(right, posX + width + gap + size.Width);
                  int textY = posY + (height - size.Height) / 2;
                  top = Math.Min(top, textY);
                  bottom = Math.Max(bottom, textY + size.Height);
                  break;
                }
            }
          }
          if (LabelObject != null)
          {
            left = Math.Min(left, LabelObject.Posizione.X);
            top = Math.Min(top, LabelObject.Posizione.Y);
            // EffectiveLabelSize must be set before Bounds is read; left at its default, it lets
            // the label add only its top-left point.
            right = Math.Max(right, LabelObject.Posizione.X + EffectiveLabelSize.Width);
            bottom = Math.Max(bottom, LabelObject.Posizione.Y + EffectiveLabelSize.Height);
          }
          // The result is the union of the object, its integrated text and its label.
          return new Rectangle(left, top, right - left, bottom - top);
        }
      }

      public void Move(int deltaX, int deltaY, QElrivexAx elrivex)
      {
        // A zero move returns early and writes no properties.
        if (deltaX == 0 && deltaY == 0)
        {
          return;
        }
        // A group moves its children, not MainObject. If Group is set but ChildObjects is null,
        // the else branch moves MainObject instead.
        if (Group != null && ChildObjects != null)
        {
          foreach (UIflashObj child in ChildObjects)
          {
            int childX = child.Posizione.X + deltaX;
            int childY = child.Posizione.Y + deltaY;
            child.Posizione = new Point(childX, childY);
            // Each coordinate is passed as a string by the object's guid, after the in-memory
            // Posizione changes.
            elrivex.setObjectPropertyByGuid(child.guid, "posX", childX.ToString());
            elrivex.setObjectPropertyByGuid(child.guid, "posY", childY.ToString());
          }
        }
        else
        {
          int mainX = MainObject.Posizione.X + deltaX;
          int mainY = MainObject.Posizione.Y + deltaY;
          MainObject.Posizione = new Point(mainX, mainY);
          elrivex.setObjectPropertyByGuid(MainObject.guid, "posX", mainX.ToString());
          elrivex.setObjectPropertyByGuid(MainObject.guid, "posY", mainY.ToString());
        }
        // The label moves by the same delta in both branches, so it keeps its offset from the
        // object.
        if (LabelObject != null)
        {
          int labelX = LabelObject.Posizione.X + deltaX;
          int labelY = LabelObject.Posizione.Y + deltaY;
          LabelObject.Posizione = new Point(labelX, labelY);
          elrivex.setObjectPropertyByGuid(LabelObject.guid, "posX", labelX.ToString());
          elrivex.setObjectPropertyByGuid(LabelObject.guid, "posY", labelY.ToString());
        }
      }

      public void SetTopLeft(int x, int y, QElrivexAx elrivex)
      {
        // Bounds can include text above or left of the object. With Bounds at (40, 81) and a
        // target of (0, 0), the delta is (-40, -81), so the caption lands at y = 0 and the object
        // at y = 19.
        Rectangle bounds = Bounds;
        int deltaX = x - bounds.X;
        int deltaY = y - bounds.Y;
        Move(deltaX, deltaY, elrivex);
      }
    }
  }
}
