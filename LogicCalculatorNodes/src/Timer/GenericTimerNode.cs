using System;
using System.Xml;
using System.ComponentModel;

namespace LogicCalculator.Nodes.Timer
{
	/// <summary>
	/// Base for timer nodes: builds input and output connectors from the Inputs and Outputs XML
	/// elements using the types the subclass returns.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GenericTimerNode : GenericNode
	{
		#region Inizializzazione di default e da xml

		public override void InitWithXml(XmlNode XmlCfg)
		{
			// Base
			base.InitWithXml(XmlCfg);
			// Creazione connettori di INPUT
			XmlNode xn = XmlCfg["Inputs"];
			if (xn != null)
			{
				// Gli input vanno creati in modo diverso a seconda del tipo di nodo
				foreach (XmlNode x in xn)
				{
					// typeOfInputs is virtual, so each subclass decides the concrete connector
					// class created here.
					InputConnector ic = (InputConnector)Activator.CreateInstance(typeOfInputs());
					// The parent must be set before InitWithXml so the connector is bound to this
					// node.
					ic.parentNode = this;// Parametro fondamentale
					ic.InitWithXml(x);
					// Connectors are stored by the index read from XML; a repeated index
					// overwrites the earlier one.
					this._inputConnectors[ic.index] = ic;
				}
			}

			// Creazione connettori di OUTPUT
			xn = XmlCfg["Outputs"];
			if (xn != null)
			{
				// Gli output vanno creati in modo diverso a seconda del tipo di nodo
				foreach (XmlNode x in xn)
				{
					OutputConnector oc = (OutputConnector)Activator.CreateInstance(typeOfOutputs());
					oc.parentNode = this;// Parametro fondamentale
					oc.InitWithXml(x);
					this._outputConnectors[oc.index] = oc;
				}
			}
		}
		#endregion

		internal override Type typeOfInputs()
		{
            return typeof(LogicInputConnector);
		}
		internal override Type typeOfOutputs()
		{
			return typeof(LogicOutputConnector);
		}
	}
}
