using System;
using System.Windows.Forms;

namespace CommInterface
{
    /// <summary>
    /// Interface defining a ucard check plugin that can be invoked by the inventory
    /// </summary>
    public interface ICheckPlugin
    {
        /// <summary>
        /// The main plugin GUI control
        /// </summary>
        UserControl PluginControl { get; }

        /// <summary>
        /// Initializes the plugin, sets plugin interface behavior
        /// </summary>
        /// <param name="environment">environment CheckEnvironment.PropertyPage or CheckEnvironment.NewCheckWizzard</param>
        /// <param name="checkType">type of the check as string (could not use enum due to the need to load all plugins from a DLL and Java restriction of access to static types</param>
        /// <param name="checkId">ID of the check in inventory</param>
        /// <param name="crmiRules">ICrmiRuleCollection instanse</param>
        /// <param name="crmiCheckTypes">ICrmiCheckTypeCollection instanse</param>
        void Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes);

        /// <summary>
        /// Close control event
        /// </summary>
        void Dispose();

        /// <summary>
        /// Save event. Called by Inventory control, when save command is issued.
        /// </summary>
        void Save();

        /// <summary>
        /// Promts plugin to (non interactively with a user) create and save a check in inventory.
        /// Used together with IUCardView editor while performing scans.
        /// Uses check plugin instance to perform check creation job.
        /// Do not pop up user interface windows. All errors are reported
        /// back using exceptions.
        /// </summary>
        /// <param name="computersNames">Names of computers, that a check would apply to</param>
        /// <param name="foldersId">A list of folder Ids, where check should be visible. Special value of 0 means inserting a check into special "Checklists" folder</param>
        /// <returns>ids of created checks</returns>
        long[] AddCheck(string[] computersNames, long[] foldersId);

        /// <summary>
        /// Cancel event. Called by Inventory control, when cancel command is issued.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Forces plugin to validate inserted data (used for selection of modification of checklists on different levels)
        /// </summary>
        /// <param name="Silent">if true, no alerts to the user should be issued</param>
        /// <returns>true, if data is insertd correctly and compelete, false otherwise</returns>
        bool ValidateData(bool Silent);

        /// <summary>
        /// Event to handle change of the check (i.e. to turn Save button availability on or off)
        /// </summary>
        event OnChangeEvent OnChange;
    }

    /// <summary>
    /// Delegate used by ICheckPlugin.OnChange Event buy the check plugins
    /// </summary>
    public delegate void OnChangeEvent();

    /// <summary>
    /// An Environment of check plugin
    /// </summary>
    public enum CheckEnvironment
    {
        /// <summary>
        /// Check plugin is to be loaded into the display of the properties control
        /// </summary>
        PropertyPage,
        /// <summary>
        /// Check plugin is to be loaded into the new check wizzard
        /// </summary>
        NewCheckWizzard
    }
}
