/*
 * Shows the names of the given lights, shutters and thermostats in three list boxes. The
 * constructor stores the three lists, the Load handler binds their names to the list boxes, and
 * the OK button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace sysComponents.HotelManager.Status
{
    public partial class sysHotelManagerElaboratorStatus : Form
    {
        private readonly List<SysHotelManagerLight> _lights;
        private readonly List<SysHotelManagerShutter> _shutters;
        private readonly List<SysHotelManagerThermostat> _thermostats;

        // ----------------------------------------------------------------
        //  Costruttore con tabelle assegnate
        // ----------------------------------------------------------------
        public sysHotelManagerElaboratorStatus(List<SysHotelManagerLight> lights, 
            List<SysHotelManagerShutter> shutters,
            List<SysHotelManagerThermostat> thermostats)
        {
            InitializeComponent();
            // A null list is replaced by an empty one, so the later Select calls never see null
            // and that box just shows nothing.
            _lights = lights ?? new List<SysHotelManagerLight>();
            _shutters = shutters ?? new List<SysHotelManagerShutter>();
            _thermostats = thermostats ?? new List<SysHotelManagerThermostat>();

        }

        private void sysHotelManagerElaboratorStatus_Load(object sender, EventArgs e)
        {
            PopolaListBox();
        }

        private void PopolaListBox()
        {

            // Each box is bound to a new list of names made at load time, so items added to the
            // source lists after loading do not appear.
            listBoxLights.DataSource = _lights.Select(l => l.name).ToList();
            listBoxShutters.DataSource = _shutters.Select(s => s.name).ToList();
            listBoxThermostats.DataSource = _thermostats.Select(t => t.name).ToList();


        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

       
    }
}
