using System;
using System.Collections.Generic;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using AlgoEnums = QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using System.Windows.Forms;

[assembly: SELDAREXPlugInAssembly(EntryClass = "QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn.AlgoGenericPlugInLauncher")]

namespace QUAVANO.SELDAREX.OrderSlicerAlgoPlugIn
{
    [PlugInCreateInstanceAttributes("Symphony", "{A711659C-C6DB-4403-98CA-09A70AC2D46E}", "QUAVANO Order Slicer", "1.1")]
    public class AlgoGenericPlugInLauncher : PlugInCreateInstanceBase
    {
        internal static string _clientID;

        List<string> _symbolInput = new List<string>();
      
        #region Overrides of PlugIn
        /// <summary>
        ///  You can create any user control to return it from this method for showing in the algo status panel.
        /// </summary>
        public override Control GetUserPanel()
        {
            UserControlPanel leftMenUC = new UserControlPanel(this);
            // Adding the menu entry here means it is attempted each time the status panel is
            // requested; the returned flag is only logged, so a failed add does not stop the panel
            // from being returned.
            bool changeparameteroption = AddInContextMenu("Changeparameter", OnChangeparameterClick);
            // The message is passed as a delegate, so the string is only formatted when the logger
            // invokes it.
            Logger.WriteAlgoLogLine(AlgoEnums.PlugInLogType.Info, () => String.Format("ChangeParameter res:{0}", changeparameteroption), "", "");
            return leftMenUC;
        }

        /// <summary>
        /// You can return any windows forms to show it when user click on new instance menu item in the algo menu.
        /// </summary>
        public override Form OnCreateInstance()
        {
            var frm = new FormCreateInstance(this);
            return frm;
        }

        #region ContextMenu
        /// <summary>
        /// The menu name and instance id are not passed on, so every click opens a fresh modeless
        /// ChangeParameter form built only from this launcher; several may be open at once.
        /// </summary>
        private void OnChangeparameterClick(string menuName, long instanceId)
        {
            var changefrm = new ChangeParameter(this)
            { StartPosition = FormStartPosition.CenterScreen };
            changefrm.Show();
        }
        #endregion
        #endregion
    }

   
}
