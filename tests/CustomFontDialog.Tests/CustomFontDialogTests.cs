/*
 * xUnit tests for the font dialog and CustomFontHelper. They build families from DejaVu files
 * through PrivateFontCollection, read the form's private controls by reflection, show the form,
 * click OK and check SelectedFont. Two tests write into the user's Fonts folder and remove only
 * what they created in their finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CustomFontDialog;
using Xunit;

public class CustomFontDialogTests
{
    // A font file this machine has (fonts-dejavu-core comes with fontconfig).
    const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf";

    /// <summary>
    /// Wraps the first family of a one-file collection with a single style entry carrying the given
    /// bold flag, so the file must hold exactly one family.
    /// </summary>
    static CustomFontFamily Family(string file, FontStatus status, bool bold)
    {
        PrivateFontCollection pfc = new PrivateFontCollection();
        pfc.AddFontFile(file);
        return new CustomFontFamily(pfc.Families[0], new List<CustomFontStyle> { new CustomFontStyle("", file, bold, false) }) { Status = status };
    }

    /// <summary>
    /// Reads a private instance field by name; if the field is renamed, GetField returns null and
    /// GetValue throws NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    [Fact]
    public void FontForm_ListsFamiliesUnderTheirHeadings_AndOkReturnsTheChosenFace()
    {
        CustomFontFamily used = Family(FontFile, FontStatus.used, true);
        CustomFontFamily imported = Family("/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf", FontStatus.MISSING_CUSTOM_FONT, false);
        CustomFontFamily system = Family("/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf", FontStatus.Unused, false);

        // The families are passed as system, imported, used, yet the expected indexes below follow
        // that reversed order, so the form arranges them by Status rather than by input order.
        using (CustomFontForm form = new CustomFontForm(new List<CustomFontFamily> { system, imported, used }))
        {
            FamilyList families = Field<FamilyList>(form, "lstFamily");
            Assert.Equal(1, families.IndexOf(used));      // under "USED" (0)
            Assert.Equal(3, families.IndexOf(imported));  // under "IMPORTED" (2)
            Assert.Equal(5, families.IndexOf(system));    // after "SYSTEM" (4)

            form.Show();
            // Only the family name and the underline flag come from here; after OK the file and
            // bold flag are expected to come from the family's own style entry.
            form.SelectedFont = new CustomFontSelected(used.Family.Name, "", null, false, false, true, false);
            Field<Button>(form, "btnOK").PerformClick();

            Assert.Equal(used.Family.Name, form.SelectedFont.font_family);
            Assert.Equal(FontFile, form.SelectedFont.font_file);
            Assert.True(form.SelectedFont.is_bold);
            Assert.True(form.SelectedFont.is_underline);
        }
    }

    [Fact]
    public void FontForm_DrawsTheFamiliesTheHelperFound_AfterACollection()
    {
        // The fonts folder as the README sets it up, made here with one file if it is missing.
        string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
        // Remembers whether the folder had to be created, so the finally block deletes it only in
        // that case.
        bool made = !Directory.Exists(fonts);
        if (made)
        {
            Directory.CreateDirectory(fonts);
            File.Copy(FontFile, Path.Combine(fonts, Path.GetFileName(FontFile)));
        }
        try
        {
            List<CustomFontFamily> families = CustomFontHelper.GetFontInstances();
            // The program opens the dialog long after the families were read.
            GC.Collect();
            // Waiting for finalizers makes sure any finalizer that frees font data has run before
            // the form draws with families[0].
            GC.WaitForPendingFinalizers();

            using (CustomFontForm form = new CustomFontForm(families))
            {
                form.Show();
                // Lets the shown form handle its pending paint messages, so the family list
                // actually draws its rows.
                Application.DoEvents();
                // The family list draws each row in the family's own font.
                using (Graphics graphics = form.CreateGraphics())
                using (Font font = new Font(families[0].Family, 12f))
                    Assert.True(graphics.MeasureString(families[0].Family.Name, font).Width > 0);
            }
        }
        finally
        {
            if (made)
                Directory.Delete(fonts, true);
        }
    }

    [Fact]
    public void GetFontInstances_SkipsAFileThatIsNoFont_AndReadsTheFontsAfterIt()
    {
        // A text file named like a font, read before a real font in the folder below it.
        string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
        string folder = Path.Combine(fonts, "bad-first");
        bool made = !Directory.Exists(fonts);
        // CreateDirectory also creates the Fonts folder and bad-first when they are missing.
        Directory.CreateDirectory(Path.Combine(folder, "good"));
        File.WriteAllText(Path.Combine(folder, "bad.ttf"), "not a font");
        File.Copy(FontFile, Path.Combine(folder, "good", Path.GetFileName(FontFile)));
        try
        {
            Assert.Contains(CustomFontHelper.GetFontInstances(), f => f.Family.Name == "DejaVu Sans");
        }
        finally
        {
            // Removes the whole Fonts folder if this test made it, otherwise only bad-first.
            Directory.Delete(made ? fonts : folder, true);
        }
    }

    [Fact]
    public void FontForm_OkWithoutSelection_LeavesNoSelectedFont()
    {
        // An empty family list gives the form nothing to select.
        using (CustomFontForm form = new CustomFontForm(new List<CustomFontFamily>()))
        {
            form.Show();
            Field<Button>(form, "btnOK").PerformClick();
            Assert.Null(form.SelectedFont);
        }
    }

    [Theory]
    [InlineData("Arial Bold Italic", "Bold Italic", true, true)]
    [InlineData("Arial", "Regular", false, false)]
    [InlineData("Arial Narrow Bold", "", false, false)]
    public void GetFontStyleName_KeepsOnlyTheFourPlainFaces(string regName, string style, bool bold, bool italic)
    {
        bool isBold = false, isItalic = false;
        // The flags start false, so the asserts show exactly what the call sets; for example,
        // "Arial Narrow Bold" returns "" and leaves both flags false.
        Assert.Equal(style, CustomFontHelper.GetFontStyleName("Arial", regName, ref isBold, ref isItalic));
        Assert.Equal(bold, isBold);
        Assert.Equal(italic, isItalic);
    }
}
