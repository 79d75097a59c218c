using System.Collections.Generic;
using System.ComponentModel;
using calnoRel;
using LordaLix;
using Xunit;

public class CanvasInteropTests
{
    const string CanvasClassId = "50477337-58FE-4898-8FFC-6F6199CEAE09";

    [Fact]
    public void Canvas_DrivenLikeForm1_KeepsPropertiesByGuid_AndRaisesEvents()
    {
        // BeginInit and EndInit bracket the control before GetOcx, in the order a hosting form's
        // generated code runs them.
        using (AxControl axCtrl = new AxControl(CanvasClassId))
        {
            ((ISupportInitialize)axCtrl).BeginInit();
            ((ISupportInitialize)axCtrl).EndInit();
            QElrivexAx elrivex = (QElrivexAx)axCtrl.GetOcx();

            // Each handler appends a tagged string, so the final assertion checks which events
            // fired and also their order.
            var seen = new List<string>();
            elrivex.fromUIfuncCreated += new IQElrivexAxEvents_fromUIfuncCreatedEventHandler(g => seen.Add("created " + g));
            elrivex.fromUICurrentSelectedFunctionChanged += new IQElrivexAxEvents_fromUICurrentSelectedFunctionChangedEventHandler(g => seen.Add("function " + g));
            elrivex.fromUICurrentSelectedPageChanged += new IQElrivexAxEvents_fromUICurrentSelectedPageChangedEventHandler((f, p) => seen.Add("page " + p));
            elrivex.fromUISelectedObjectChanged += new IQElrivexAxEvents_fromUISelectedObjectChangedEventHandler((f, p, o, multi) => seen.Add("object " + o));
            elrivex.fromUIObjectDeselected += new IQElrivexAxEvents_fromUIObjectDeselectedEventHandler((f, p, o) => seen.Add("deselected " + o));
            elrivex.changingLineEnded += new IQElrivexAxEvents_changingLineEndedEventHandler(l => seen.Add("line " + l));
            elrivex.fromUIfuncDeleted += new IQElrivexAxEvents_fromUIfuncDeletedEventHandler((ok, g) => seen.Add("deleted " + ok + " " + g));

            // The function's index 3 and the page's index 1 are what the later index-based calls
            // use to address them.
            elrivex.addNewDevice("<function guid='F1' index='3' name='Kitchen'/>");
            elrivex.addPageToFunction(3, "<page guid='P1' index='1'/>");
            elrivex.addObjectToPageInFunction(3, 1, "<object guid='O1' index='0' text='Lamp'/>");
            elrivex.setObjectPropertyByGuid("O1", "text", "Ceiling lamp");
            // A property set through the index-named call is still read back by guid.
            elrivex.setFunctionPropertyByIndexNoMove("F1", "name", "Living");
            Assert.Equal("Living", axCtrl.getPropertyByGuid("F1", "name"));
            Assert.Equal("Ceiling lamp", axCtrl.getPropertyByGuid("O1", "text"));
            elrivex.selectFunctionOrDevByGuid("F1");
            elrivex.setPageOfFunctionByIndex(3, 1);
            elrivex.selectObjectOfPage(3, 1, "O1", false);
            elrivex.deleteSelectedObjects();
            elrivex.changeProductLine("trend", "F1");
            elrivex.removeDevice("F1");
            // A second removal of the same guid is reported through fromUIfuncDeleted with false,
            // as "deleted False F1".
            elrivex.removeDevice("F1");

            // Once removed, the guid no longer resolves and the lookup gives null.
            Assert.Null(axCtrl.getPropertyByGuid("F1", "name"));
            Assert.Equal(new[] { "created F1", "function F1", "page P1", "object O1", "deselected O1", "line trend", "deleted True F1", "deleted False F1" }, seen);
        }
    }
}
