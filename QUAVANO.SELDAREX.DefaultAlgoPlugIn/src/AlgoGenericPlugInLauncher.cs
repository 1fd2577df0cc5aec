/*
 * Builds one AlgoGenericView per algo and portfolio pair, caches it, and passes server events for
 * that pair on to it. It also loads and saves per-portfolio user settings in a JSON file.
 * OnInitialize subscribes the event handlers for an algo id. GetUserControl creates each view,
 * stores it in both the list and the keyed dictionary, and records the JSON path. The settings
 * methods work on that path and on the shared _portfolioUserSetting map, which each file read
 * replaces and each save writes out whole.
 */
using System;
using System.Collections.Generic;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;
using QUAVANO.SELDAREX.PlugIn.HostManager;
using QUAVANO.SELDAREX.PlugIn.HostManager.Interfaces;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Collections.Concurrent;


namespace QUAVANO.SELDAREX.DefaultAlgoPlugIn
{
    [PlugInAttributes("Symphony", "82589B25-63EA-4DC6-B866-DFA82A9DE032", "Default Strategy", "Default Strategy", "1.1")]
    public partial class AlgoGenericPlugInLauncher : PlugInBase
    {
        /// <summary>
        /// Holds the first launcher constructed; later constructions leave it unchanged, and it
        /// stays null until one exists.
        /// </summary>
        private static AlgoGenericPlugInLauncher _instance;
        /// <summary>
        /// Holds the same view objects as _userControls, in creation order, so positions here are
        /// the indexes GetUserControl and AddInContainer use.
        /// </summary>
        private List<AlgoGenericView> _algoGenericControlArray = new List<AlgoGenericView>();
        /// <summary>
        /// Keyed by keyformat, so algo "A1" with portfolio 7 gives "A1|7"; the default comparer
        /// makes the algo id part case-sensitive, unlike _portfolioUserSetting.
        /// </summary>
        private Dictionary<string, AlgoGenericView> _userControls = new Dictionary<string, AlgoGenericView>();
        private IPlugInPortfolioInfo _portfolioInfo = null;
        private string keyformat = "{0}|{1}";

        /// <summary>
        /// Maps algo id to its portfolios' settings, ignoring case in the algo id;
        /// GetPortfolioSettings may set it to null, which SaveSettingsInJson handles.
        /// </summary>
        private ConcurrentDictionary<string, List<PluginUserSetting>> _portfolioUserSetting = new ConcurrentDictionary<string, List<PluginUserSetting>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds whatever GetPortfolioSettings last found or created.
        /// </summary>
        PluginUserSetting portfolioSettings = null;
        /// <summary>
        /// Set by GetUserControl whenever it creates a view, so it is the path passed with the most
        /// recent new view.
        /// </summary>
        private string _jsonPath = null;

        public AlgoGenericPlugInLauncher()
        {
            // Only the first instance is recorded, so Instance keeps returning it after later
            // constructions.
            if (null == _instance)
                _instance = this;
        }

        /// <summary>
        /// OnInitialize :- Is Called from Host Manager when Plugin Loaded
        /// </summary>
        public override void OnInitialize(string algoID)
        {
            // Nothing is subscribed when no handler is registered for the algo id. Every event
            // below is keyed by the algo and portfolio ids it carries, and each call adds these
            // handlers again.
            IPlugInServerEventHandler _plugInServerEventHandler = ServerResponseManager.GetEventHandler(algoID);
            if (null != _plugInServerEventHandler)
            {
                _plugInServerEventHandler.OnUpdateDynamicSymbolEvent += new OnUpdateDynamicSymbolEvent(ServerResponseManager_OnUpdateDynamicSymbolEvent);
                _plugInServerEventHandler.OnRemoveDynamicSymbolEvent += new OnRemoveDynamicSymbolEvent(ServerResponseManager_OnRemoveDynamicSymbolEvent);
                _plugInServerEventHandler.OnUpdateParametersInEvent += new OnUpdateParametersEvent(ServerResponseManager_OnUpdateParametersInEvent);
                _plugInServerEventHandler.OnRemoveInstanceEvent += new OnRemoveInstanceEvent(ServerResponseManager_OnRemoveInstanceEvent);
                _plugInServerEventHandler.OnUpdateParametersOutEvent += new OnUpdateParametersEvent(ServerResponseManager_OnUpdateParametersOutEvent);
                _plugInServerEventHandler.OnUpdateOrderTradesStatsEvent += new OnUpdateOrderTradesStatsEvent(PlugInServerEventHandler_OnUpdateOrderTradesStatsEvent);
                _plugInServerEventHandler.OnUpdateOrderRejectedStatsEvent += new OnUpdateOrderRejectedStatsEvent(PlugInServerEventHandler_OnUpdateOrderRejectedStatsEvent);
                _plugInServerEventHandler.OnAddRemoveTradingClientEvent += new OnAddRemoveUpdateTradingClientEvent(PlugInServerEventHandler_OnAddRemoveTradingClientEvent);
                _plugInServerEventHandler.OnSubscribeClient += new OnSubscribeClient(PlugInServerEventHandler_OnSubscribeClient);
                _plugInServerEventHandler.OnCreateInstanceEvent += new OnCreateInstanceEvent(PlugInServerEventHandler_OnCreateInstanceEvent);
            }
        }

        private void PlugInServerEventHandler_OnCreateInstanceEvent(string algoID, int portfolioID, long instanceID)
        {
            // Builds the same "algo|portfolio" key as GetUserControl; events for a pair with no
            // created view are ignored.
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView = null;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateToDataGrid(instanceID);
            }
        }

        private void PlugInServerEventHandler_OnSubscribeClient(string algoID, int portfolioID, long instanceID, string clientId)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView = null;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateMappedClient();
            }
        }

        private void PlugInServerEventHandler_OnAddRemoveTradingClientEvent(string clientId, PlugInClientAction plugInClientAction)
        {
            // Trading client changes carry no algo or portfolio, so every cached view receives
            // them.
            foreach (var algoGenericView in _userControls.Values)
            {
                // Call the AddRemoveTradingClient method
                algoGenericView.AddRemoveTradingClient(clientId, plugInClientAction);
            }
        }

        private void PlugInServerEventHandler_OnUpdateOrderRejectedStatsEvent(string algoID, int portfolioID, long instanceID)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateOrderRejectedStats(instanceID);
            }
        }

        private void PlugInServerEventHandler_OnUpdateOrderTradesStatsEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoInstanceStats plugInAlgoInstanceStats)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateInstanceStats(instanceID, plugInAlgoInstanceStats);
            }
        }

        private void ServerResponseManager_OnUpdateParametersOutEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoInstanceParamInfo[] parameters)
        {
        }

        private void ServerResponseManager_OnRemoveInstanceEvent(string algoID, int portfolioID, long instanceID)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.RemoveInstance(instanceID);
            }
        }

        private void ServerResponseManager_OnUpdateParametersInEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoInstanceParamInfo[] parameters)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateInParameters(instanceID);
            }
        }

        private void ServerResponseManager_OnRemoveDynamicSymbolEvent(string algoID, int portfolioID, long instanceID, string algoSymbolName)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {

            }
        }

        private void ServerResponseManager_OnUpdateDynamicSymbolEvent(string algoID, int portfolioID, long instanceID, IPlugInAlgoSymbol dynamicSymbol)
        {
            string key = string.Format(keyformat, algoID, portfolioID);
            AlgoGenericView algoGenericView;
            if (_userControls.TryGetValue(key, out algoGenericView))
            {
                algoGenericView.UpdateDynamicSymbol(instanceID, dynamicSymbol);
            }
        }

        public override bool GetUserControl(IPlugInAlgoInfo plugInAlgoInfo, IPlugInPortfolioInfo portfolioInfo, int portfolioID, string portfolioName, Control owner, string JsonPath, out System.Windows.Forms.UserControl userControl, out string errorString)
        {
            _portfolioInfo = portfolioInfo;
            // The portfolio info is stored before the cache check, so it is replaced even when an
            // existing view is returned.
            string key = string.Format(keyformat, plugInAlgoInfo.AlgoId, portfolioID);
            errorString = string.Empty;

            // A repeat request for the same pair returns the cached view without changing its Name
            // or the JSON path.
            if (_userControls.ContainsKey(key))
            {
                userControl = _userControls[key];
                return true;
            }

            // Getting list of algoInstanceInfo as now we support multiple algo instance.
            string retrievalError;
            List<IPluginAlgoInstanceInfo> algoInstanceInfo = InstanceManager.GetMappedAlgoRegisteredInstanceInfo(plugInAlgoInfo.AlgoId, portfolioID, out retrievalError);
            // Count before the Add is the new view's index; with two views already created, i is
            // 2.
            int i = _algoGenericControlArray.Count;
            _jsonPath = JsonPath;
            // The view receives the host's managers and directories together with the instance
            // list fetched above.
            _algoGenericControlArray.Add(new AlgoGenericView(InstanceManager, ClientManager, SymbolContainer, PlugInDirectory, AssemblyPath, plugInAlgoInfo, _portfolioInfo, portfolioID, algoInstanceInfo, ServerResponseCreateInstance, ColumnSettingDirectory, owner, JsonPath));
            _userControls.Add(key, _algoGenericControlArray[i]);
            userControl = _algoGenericControlArray[i];
            // The view's Name is the portfolio name, not the dictionary key.
            userControl.Name = portfolioName;
            return true;
        }

        #region OnTerminate
        public override void SetPortfolioClosed(string algoid, int portfolioid, bool isMainFormExitRequested)
        {
            // Nothing is saved when the algo has no settings in memory or the portfolio has no
            // entry, since lookups match on PortfolioID.
            if (_portfolioUserSetting.TryGetValue(algoid, out var settingsList))
            {
                var portfolioSetting = settingsList.FirstOrDefault(x => x.PortfolioID == portfolioid);
                if (portfolioSetting != null)
                {
                    // On main form exit the portfolio is stored with IsClosed false; a single
                    // portfolio closing uses the setting's own SetPortfolioClosed instead.
                    if (isMainFormExitRequested)
                        portfolioSetting.IsClosed = false;
                    else
                        portfolioSetting.SetPortfolioClosed();

                    SaveSettingsInJson(algoid, portfolioSetting);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads the JSON file on every call and returns defaults, a stored setting, or null when
        /// the file is empty, holds no algos, or cannot be read or parsed.
        /// </summary>
        public PluginUserSetting GetPortfolioSettings(string algoId, int portfolioId)
        {
            try
            {
                // No file yet: the portfolio starts with default settings.
                if (!File.Exists(_jsonPath))
                {
                    // File.Exists returns false for a null path, so before GetUserControl has set
                    // one this also returns defaults.
                    return new PluginUserSetting { PortfolioID = portfolioId };
                }
                string jsonText = File.ReadAllText(_jsonPath);
                // Replaces the whole in-memory settings map with the file contents, keeping the
                // ordinal ignore-case comparer of the field initializer for algo ids.
                var fileSettings = JsonConvert.DeserializeObject<Dictionary<string, List<PluginUserSetting>>>(jsonText);
                _portfolioUserSetting = fileSettings == null ? null : new ConcurrentDictionary<string, List<PluginUserSetting>>(fileSettings, StringComparer.OrdinalIgnoreCase);
                if (_portfolioUserSetting == null || _portfolioUserSetting.Count == 0)
                {
                    PlugInLogger.WriteLine(PlugInLogType.Info, () => "Problem in Reading JSON.");
                    PlugInLogger.WriteLine(PlugInLogType.Info, () => "_portfolioUserSetting not created in AlgoGenericPluginLauncher -> GetPortfolioSettings().");
                    // A file that parses to no algos, such as "{}", also leaves the map null or
                    // empty and returns null rather than defaults.
                    return null;
                }
                if (_portfolioUserSetting.TryGetValue(algoId, out var settingsList))
                {
                    // Stores the result in the shared portfolioSettings field as well as returning
                    // it, so the last lookup overwrites it. A portfolio with no entry yet gets a
                    // fresh default setting.
                    portfolioSettings = settingsList.FirstOrDefault(p => p.PortfolioID == portfolioId) ?? new PluginUserSetting { PortfolioID = portfolioId };
                }
                else
                {
                    // An algo id that is not in the file gets a fresh default setting.
                    portfolioSettings = new PluginUserSetting { PortfolioID = portfolioId };
                }
                return portfolioSettings;
            }

            catch (Exception ex)
            {
                PlugInLogger.WriteLine(PlugInLogType.Info, () => "Error Occured in AlgoGenericPluginLauncher -> GetPortfolioSettings() .");
                PlugInLogger.WriteLine(PlugInLogType.Info, () => "Error Message : " + ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Replaces or adds one portfolio's setting in the in-memory map and rewrites the whole
        /// file, every algo included. Exceptions, including a failed write, are logged and not
        /// rethrown, so the in-memory change remains even if the file keeps its old contents.
        /// </summary>
        public void SaveSettingsInJson(string algoId, PluginUserSetting pluginUserSetting)
        {
            try
            {
                // Ensure dictionary is initialized
                if (_portfolioUserSetting == null)
                {
                    _portfolioUserSetting = new ConcurrentDictionary<string, List<PluginUserSetting>>(StringComparer.OrdinalIgnoreCase);
                }

                // Ensure algoId exists in dictionary
                if (!_portfolioUserSetting.ContainsKey(algoId))
                {
                    // A new algo id starts with an empty list so the replace-or-add step below
                    // always has a list.
                    _portfolioUserSetting[algoId] = new List<PluginUserSetting>();
                }

                // Add the updated pluginUserSetting directly

                var portfolioList = _portfolioUserSetting[algoId];
                // Only the first entry with the same PortfolioID is removed; the new one is
                // appended. With [P1, P2], saving a changed P1 gives [P2, P1].
                var existingPortfolio = portfolioList.FirstOrDefault(x => x.PortfolioID == pluginUserSetting.PortfolioID);
                if (existingPortfolio != null)
                {
                    portfolioList.Remove(existingPortfolio);
                }
              
                portfolioList.Add(pluginUserSetting);


                // Serialize and save
                string updatedJsonText = JsonConvert.SerializeObject(_portfolioUserSetting, Newtonsoft.Json.Formatting.Indented);
                // The file is overwritten in full, and the path is whatever the latest
                // GetUserControl call that created a view set.
                File.WriteAllText(_jsonPath, updatedJsonText);

            }
            catch (Exception ex)
            {
                PlugInLogger.WriteLine(PlugInLogType.Error, () => "Error occurred in UserSettings->Save_Settings.");
                PlugInLogger.WriteLine(PlugInLogType.Error, () => "ErrorMessage : " + ex.Message);
            }
        }

        /// <summary>
        /// Gives other code the first launcher created; it is null if none has been constructed
        /// yet.
        /// </summary>
        public static AlgoGenericPlugInLauncher Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Searches the list, not the keyed dictionary, and returns the first view whose AlgoID
        /// (matched with case) and PortfolioID both equal the arguments, or null.
        /// </summary>
        public AlgoGenericView GetAlgoGenericView(string algoId, int portfolioId)
        {
            if (_algoGenericControlArray == null)
                return null;
            foreach (AlgoGenericView controlView in _algoGenericControlArray)
            {
                // Null slots, which AddInContainer can store, are skipped.
                if (controlView == null)
                    continue;
                if (controlView.AlgoID != algoId)
                {
                    continue;
                }
                if (controlView.PortfolioID != portfolioId)
                {
                    continue;
                }
                return controlView;
            }
            return null;
        }


        /// <summary>
        /// Changes only the list slot; _userControls keeps the view it held for that key, so event
        /// handlers still reach that view while GetAlgoGenericView finds the new one. An index
        /// outside the list throws.
        /// </summary>
        public void AddInContainer(int i, AlgoGenericView algoGenericView)
        {
            _algoGenericControlArray[i] = algoGenericView;
        }

    }
}
