/*
 * Button variant that, after the base visibility rules, ties show_w_name to show_ui and hides
 * solid_btn; init adds nothing to the base loading.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System.Drawing.Design;
using System.Xml;
using UIComponents.Resources;
using Utils;

namespace UIComponents
{
	[IsAWidget]
	[UIComponentPriority(200, 10)]
	public class UICitofonoButtonTrendLIne : UICitofonoButton
	{

		public override void updatePropertyEditorWhenSelected()
		{
			base.updatePropertyEditorWhenSelected();

			SetVisibility("show_w_name", show_ui);
			SetVisibility("solid_btn", false);
		}

		public override void init(XmlNode XmlCfg, int page, int funct)
		{
			base.init(XmlCfg, page, funct);
		}
	}
}
