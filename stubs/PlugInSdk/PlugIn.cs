// Stand-in for the plug-in base classes, attributes and delegates of the SELDAREX plug-in SDK. The
// terminal (stubs/Terminal, through PlugInHost) sets the host objects a PlugInBase hands on.
using System;
using System.Windows.Forms;
using QUAVANO.RestLib;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.Common
{
    public delegate string PlugInMessageFetcher();

    public delegate void OnContextMenuClientEvent(string menuName, long instanceId);

    /// <summary>A strategy plug-in the terminal loads; it gives the terminal one screen per algo and portfolio.</summary>
    public abstract class PlugInBase
    {
        public IPlugInInstanceManager InstanceManager { get; set; }
        public IPlugInClientManager ClientManager { get; set; }
        public ISymbolContainer SymbolContainer { get; set; }
        public IPlugInMarketDataManager PlugInMarketDataMnager { get; set; }
        public IPlugInLogger PlugInLogger { get; set; }
        public RestServerManager RestServerManager { get; set; }
        public object ServerResponseCreateInstance { get; set; }
        /// <summary>Folder of the terminal's plug-ins.</summary>
        public string AssemblyPath { get; set; }
        /// <summary>Sub-folder of AssemblyPath holding the add-ins.</summary>
        public string PlugInDirectory { get; set; }
        public string ColumnSettingDirectory { get; set; }

        public virtual void OnInitialize(string algoID) { }

        public abstract bool GetUserControl(IPlugInAlgoInfo plugInAlgoInfo, IPlugInPortfolioInfo portfolioInfo, int portfolioID, string portfolioName, Control owner, string jsonPath, out UserControl userControl, out string errorString);

        public virtual void SetPortfolioClosed(string algoId, int portfolioId, bool isMainFormExitRequested) { }
    }

    /// <summary>An algo's add-in: its panel, its create-instance form and its grid menu items.</summary>
    public abstract class PlugInCreateInstanceBase
    {
        private IPlugInParent _parent;

        public ISymbolContainer SymbolContainer { get; private set; }
        public IPlugInLogger Logger { get; private set; }
        public Exchange[] AllowedSegments { get; private set; }
        public IPlugInAlgoInfo PluginAlgoInfo { get; private set; }
        public int PortfolioID { get; private set; }
        public IPlugInInstanceManager InstanceManager { get; private set; }
        public IPlugInClientManager ClientManager { get; private set; }
        public IPlugInMarketDataManager MarketDataManager { get; private set; }
        public object ServerResponseCreateInstance { get; private set; }
        public RestServerManager RestServerManager { get; private set; }

        public void Init(ISymbolContainer symbolContainer, IPlugInLogger logger, Exchange[] allowedSegments, IPlugInAlgoInfo algoInfo, int portfolioID, IPlugInInstanceManager instanceManager, IPlugInClientManager clientManager, IPlugInMarketDataManager marketDataManager, IPlugInParent parent, object serverResponseCreateInstance, RestServerManager restServerManager)
        {
            SymbolContainer = symbolContainer;
            Logger = logger;
            AllowedSegments = allowedSegments;
            PluginAlgoInfo = algoInfo;
            PortfolioID = portfolioID;
            InstanceManager = instanceManager;
            ClientManager = clientManager;
            MarketDataManager = marketDataManager;
            _parent = parent;
            ServerResponseCreateInstance = serverResponseCreateInstance;
            RestServerManager = restServerManager;
        }

        public virtual Control GetUserPanel() { return null; }

        public virtual Form OnCreateInstance() { return null; }

        /// <summary>Adds an item to the screen's instance-grid menu; its handler gets the selected instance.</summary>
        public bool AddInContextMenu(string menuName, OnContextMenuClientEvent onClick)
        {
            return _parent != null && _parent.AddInContextMenu(menuName, onClick);
        }

        /// <summary>Brings the instance into the screen's grid.</summary>
        public void UpdateGrid(long instanceId)
        {
            _parent?.UpdateToGrid(instanceId);
        }

        public long GetSelectedInstanceFromGrid
        {
            get { return _parent == null ? 0 : _parent.GetSelectedInstanceFromGrid; }
        }
    }

    public static class PlugInAPIVersionInfo
    {
        /// <summary>An add-in must name the API version it was built for.</summary>
        public static bool VerifyPlugInAPIVersion(string apiVersion, string assemblyName, ref string message)
        {
            if (string.IsNullOrWhiteSpace(apiVersion))
            {
                message = $"PlugIn [{assemblyName}] gives no API version.";
                return false;
            }
            message = $"PlugIn [{assemblyName}] API version [{apiVersion}] loaded.";
            return true;
        }
    }
}

namespace QUAVANO.SELDAREX.PlugIn.Common.Attributes
{
    /// <summary>Marks a strategy plug-in (PlugInBase) for the terminal.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PlugInAttributes : Attribute
    {
        public PlugInAttributes(string vendor, string uniqueID, string name, string description, string apiVersion)
        {
            Vendor = vendor; UniqueID = uniqueID; Name = name; Description = description; APIVersion = apiVersion;
        }
        public string Vendor { get; }
        public string UniqueID { get; }
        public string Name { get; }
        public string Description { get; }
        public string APIVersion { get; }
    }

    /// <summary>Marks an algo's add-in entry class; UniqueID is the algo id it serves.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PlugInCreateInstanceAttributes : Attribute
    {
        public PlugInCreateInstanceAttributes(string vendor, string uniqueID, string name, string apiVersion)
        {
            Vendor = vendor; UniqueID = uniqueID; Name = name; APIVersion = apiVersion;
        }
        public string Vendor { get; }
        public string UniqueID { get; }
        public string Name { get; }
        public string APIVersion { get; }
    }

    /// <summary>Names the entry class of an add-in assembly.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class SELDAREXPlugInAssemblyAttribute : Attribute
    {
        public string EntryClass { get; set; }
    }
}
