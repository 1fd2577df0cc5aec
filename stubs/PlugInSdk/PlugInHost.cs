// Stand-in for the terminal's plug-in host: reads the data files of stubs/data (algo definitions,
// dealer and clients, instrument master), builds the stand-in managers and algo server from them,
// and loads the strategy plug-in (a PlugInBase marked with PlugInAttributes) from a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using QUAVANO.RestLib;
using QUAVANO.SELDAREX.PlugIn.Common;
using QUAVANO.SELDAREX.PlugIn.Common.Attributes;
using QUAVANO.SELDAREX.PlugIn.Common.Enums;
using QUAVANO.SELDAREX.PlugIn.Common.Enums.AlgoEnums;
using QUAVANO.SELDAREX.PlugIn.Common.Interfaces;

namespace QUAVANO.SELDAREX.PlugIn.HostManager
{
    public class PlugInHost
    {
        public const string AddInFolder = "AddIns";

        public SymbolContainer SymbolContainer { get; private set; }
        public MarketDataManager MarketData { get; private set; }
        public ClientManager ClientManager { get; private set; }
        public AlgoServer Server { get; private set; }
        public PlugInLogger Logger { get; } = new PlugInLogger();
        public RestServerManager RestServerManager { get; } = new RestServerManager();
        public List<PortfolioInfo> Portfolios { get; } = new List<PortfolioInfo>();

        /// <summary>Reads algos.json and instruments.csv from the data folder.</summary>
        public PlugInHost(string dataDirectory)
        {
            SymbolContainer = new SymbolContainer(Path.Combine(dataDirectory, "instruments.csv"));
            MarketData = new MarketDataManager(SymbolContainer);
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(dataDirectory, "algos.json")));
            ClientManager = new ClientManager((string)data["userId"], data["clients"].ToObject<string[]>());
            foreach (var p in data["portfolios"]) Portfolios.Add(new PortfolioInfo { PortfolioID = (int)p["id"], PortfolioName = (string)p["name"] });
            string[] general = data["generalParameters"].ToObject<string[]>();
            var algos = data["algos"].Select(a => new AlgoInfo
            {
                AlgoId = (string)a["id"],
                Name = (string)a["name"],
                Version = (string)a["version"],
                AlgoType = (string)a["type"],
                AllowedSegments = a["segments"].Select(s => (Exchange)Enum.Parse(typeof(Exchange), (string)s)).ToArray(),
                RegisteredSymbols = a["symbols"].Select(s => (IPlugInAlgoSymbol)new AlgoSymbol { Name = (string)s, SymbolType = SymbolCategory.All }).ToArray(),
                ActionCommands = a["actions"].Select(s => (IPlugInActionCommand)new ActionCommand { Name = (string)s }).ToArray(),
                Parameters = Params(a["parameters"], PlugInAlgoParamDirection.In, general).Concat(Params(a["outputs"], PlugInAlgoParamDirection.Out, general)).ToArray()
            }).ToList();
            Server = new AlgoServer(algos, ClientManager, SymbolContainer, MarketData, (int)data["instancesAllowed"]);
        }

        /// <summary>Each parameter is [name, type, default value].</summary>
        private static IEnumerable<IPlugInAlgoParamInfo> Params(JToken list, PlugInAlgoParamDirection direction, string[] general)
        {
            if (list == null) yield break;
            foreach (JArray p in list)
            {
                var type = (FieldDataType)Enum.Parse(typeof(FieldDataType), (string)p[1]);
                string name = (string)p[0];
                yield return new AlgoParamInfo
                {
                    Name = name,
                    DisplayName = name,
                    CategoryName = general.Contains(name) ? "Default_General" : "Default",
                    Direction = direction,
                    FieldDataType = type,
                    DefaultValue = InstanceParamInfo.ToFieldType(type, ((JValue)p[2]).Value)
                };
            }
        }

        /// <summary>Finds the strategy plug-in in the folder, creates it and hands it the host objects.</summary>
        public PlugInBase LoadPlugIn(string plugInFolder)
        {
            foreach (string file in Directory.Exists(plugInFolder) ? Directory.GetFiles(plugInFolder, "*.dll") : new string[0])
            {
                Assembly assembly;
                try { assembly = Assembly.LoadFrom(file); }
                catch (BadImageFormatException) { continue; }
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException) { continue; }
                Type entry = types.FirstOrDefault(t => typeof(PlugInBase).IsAssignableFrom(t) && t.GetCustomAttribute<PlugInAttributes>() != null);
                if (entry == null) continue;
                var plugIn = (PlugInBase)Activator.CreateInstance(entry);
                Attach(plugIn, Path.GetDirectoryName(Path.GetFullPath(file)));
                Logger.WriteLine(PlugInLogType.Info, () => $"Strategy plug-in {entry.GetCustomAttribute<PlugInAttributes>().Name} loaded from {file}");
                return plugIn;
            }
            return null;
        }

        /// <summary>Hands the plug-in the host objects; its add-ins are in the AddIns folder under plugInFolder.</summary>
        public void Attach(PlugInBase plugIn, string plugInFolder)
        {
            // An add-in may reference another add-in (011 uses 010's classes): resolve it from the plug-in folders.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string name = new AssemblyName(e.Name).Name + ".dll";
                foreach (var folder in new[] { plugInFolder, Path.Combine(plugInFolder, AddInFolder) })
                    if (File.Exists(Path.Combine(folder, name))) return Assembly.LoadFrom(Path.Combine(folder, name));
                return null;
            };
            plugIn.InstanceManager = Server;
            plugIn.ClientManager = ClientManager;
            plugIn.SymbolContainer = SymbolContainer;
            plugIn.PlugInMarketDataMnager = MarketData;
            plugIn.PlugInLogger = Logger;
            plugIn.RestServerManager = RestServerManager;
            plugIn.AssemblyPath = plugInFolder;
            plugIn.PlugInDirectory = AddInFolder;
            plugIn.ColumnSettingDirectory = plugInFolder;
        }
    }
}
