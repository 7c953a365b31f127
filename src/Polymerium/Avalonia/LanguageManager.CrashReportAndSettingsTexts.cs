/*
 * Exposes a long run of named display strings on the partial LanguageManager as read-only
 * IObservable<string> properties, one per key. Each getter is an expression body that returns the
 * field whose name is the property name prefixed with _lingua_, so the property adds no logic,
 * caching or fallback of its own. A consumer subscribes to a property and receives string values
 * over time instead of reading one fixed string. Keys are loosely grouped by a prefix naming a
 * page, dialog, modal or enum, but the groups interleave, so a key's position in the list carries
 * no meaning.
 */
using System;
using System.Resources;
using Irihi.Lingua;

namespace Polymerium.Avalonia;

public partial class LanguageManager : global::Irihi.Lingua.ILinguaManager
{
    /// <summary>
    /// Each read re-runs the expression body and returns whatever reference _lingua_Enum_Year holds
    /// at that moment. If the field is reassigned, later reads get the new observable, while
    /// subscriptions taken earlier stay attached to the old one.
    /// </summary>
    public global::System.IObservable<string> Enum_Year => _lingua_Enum_Year;

    /// <summary>
    /// There is no setter, so callers cannot replace the observable. Only code inside the class can
    /// change what this returns, by assigning _lingua_Enum_Hour.
    /// </summary>
    public global::System.IObservable<string> Enum_Hour => _lingua_Enum_Hour;

    /// <summary>
    /// The type is written as global::System.IObservable, so it resolves to the framework interface
    /// even if a namespace under Polymerium.Avalonia defines its own System.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_CornerStyleLabelText => _lingua_SettingsPage_CornerStyleLabelText;

    /// <summary>
    /// Large, Normal and None are three separate keys, each with its own field. A consumer that
    /// shows all three choices needs three subscriptions, and nothing here groups them into one
    /// list.
    /// </summary>
    public global::System.IObservable<string> CornerStyle_Large => _lingua_CornerStyle_Large;

    public global::System.IObservable<string> CornerStyle_Normal => _lingua_CornerStyle_Normal;

    public global::System.IObservable<string> CornerStyle_None => _lingua_CornerStyle_None;

    /// <summary>
    /// Only an observable is exposed, never a plain string. Code that needs this text as an
    /// exception message must first take a value from the stream, for example by subscribing and
    /// using the value it receives.
    /// </summary>
    public global::System.IObservable<string> InstancePage_KeyNotFoundExceptionMessage => _lingua_InstancePage_KeyNotFoundExceptionMessage;

    /// <summary>
    /// Titles and subtitles, such as About, Maintenance and Privacy, are independent keys. A title
    /// and its subtitle arrive on separate streams, and nothing in this class ties their values
    /// together.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_AboutTitle => _lingua_SettingsPage_AboutTitle;

    public global::System.IObservable<string> SettingsPage_MaintenanceTitle => _lingua_SettingsPage_MaintenanceTitle;

    public global::System.IObservable<string> SettingsPage_MaintenanceSubtitle => _lingua_SettingsPage_MaintenanceSubtitle;

    public global::System.IObservable<string> SettingsPage_PrivacyTitle => _lingua_SettingsPage_PrivacyTitle;

    public global::System.IObservable<string> SettingsPage_PrivacySubtitle => _lingua_SettingsPage_PrivacySubtitle;

    /// <summary>
    /// The label and the description for crash reporting are separate properties. Binding a control
    /// to one does not bring in the other.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_CrashReportingLabelText => _lingua_SettingsPage_CrashReportingLabelText;

    public global::System.IObservable<string> SettingsPage_CrashReportingDescription => _lingua_SettingsPage_CrashReportingDescription;

    public global::System.IObservable<string> SettingsPage_ToolsGroupTitle => _lingua_SettingsPage_ToolsGroupTitle;

    /// <summary>
    /// Adding a key follows a fixed pattern: declare a property here and a field with the same name
    /// prefixed by _lingua_. The compiler rejects the property if that field is absent or its type
    /// cannot convert to IObservable&lt;string&gt;.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_DangerZoneDividerText => _lingua_SettingsPage_DangerZoneDividerText;

    /// <summary>
    /// The storage keys come in label, description and button variants, and their order in this
    /// list differs from the order of the settings they describe. Search by full name rather than
    /// by position.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_StorageManagementDescription => _lingua_SettingsPage_StorageManagementDescription;

    public global::System.IObservable<string> SettingsPage_GarbageCollectDescription => _lingua_SettingsPage_GarbageCollectDescription;

    public global::System.IObservable<string> SettingsPage_ClearStatisticsDescription => _lingua_SettingsPage_ClearStatisticsDescription;

    public global::System.IObservable<string> SettingsPage_ClearRecordsDescription => _lingua_SettingsPage_ClearRecordsDescription;

    public global::System.IObservable<string> SettingsPage_StorageManagementLabelText => _lingua_SettingsPage_StorageManagementLabelText;

    public global::System.IObservable<string> SettingsPage_StorageManagementButtonText => _lingua_SettingsPage_StorageManagementButtonText;

    /// <summary>
    /// Version and update texts use separate keys for each state (unavailable, not found, found). A
    /// view must pick which observable to subscribe to. This class holds no state that selects one
    /// for it.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_VersionLabelText => _lingua_SettingsPage_VersionLabelText;

    public global::System.IObservable<string> SettingsPage_UpdatesViewButtonText => _lingua_SettingsPage_UpdatesViewButtonText;

    public global::System.IObservable<string> SettingsPage_UpdatesCheckButtonText => _lingua_SettingsPage_UpdatesCheckButtonText;

    public global::System.IObservable<string> SettingsPage_UpdatesUnavailableLabelText => _lingua_SettingsPage_UpdatesUnavailableLabelText;

    public global::System.IObservable<string> SettingsPage_UpdatesNotFoundLabelText => _lingua_SettingsPage_UpdatesNotFoundLabelText;

    public global::System.IObservable<string> SettingsPage_UpdatesFoundLabelText => _lingua_SettingsPage_UpdatesFoundLabelText;

    /// <summary>
    /// The two update-source texts are parallel keys. A selector offering both sources needs both
    /// streams, and no collection here lists them together.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_UpdateSourceGithubText => _lingua_SettingsPage_UpdateSourceGithubText;

    public global::System.IObservable<string> SettingsPage_UpdateSourceMirrorChyanText => _lingua_SettingsPage_UpdateSourceMirrorChyanText;

    /// <summary>
    /// MirrorChyanCdk has a label, a placeholder and a hint as three keys, one per part of a single
    /// input. Each is subscribed to on its own.
    /// </summary>
    public global::System.IObservable<string> SettingsPage_MirrorChyanCdkLabelText => _lingua_SettingsPage_MirrorChyanCdkLabelText;

    public global::System.IObservable<string> SettingsPage_MirrorChyanCdkPlaceholder => _lingua_SettingsPage_MirrorChyanCdkPlaceholder;

    public global::System.IObservable<string> SettingsPage_MirrorChyanCdkHint => _lingua_SettingsPage_MirrorChyanCdkHint;

    /// <summary>
    /// The keys are not sorted by prefix. InstancePackageModal, InstanceSetupPage and later
    /// InstancePropertiesPage entries appear singly between larger groups, so gathering one
    /// screen's keys means searching the whole file.
    /// </summary>
    public global::System.IObservable<string> InstancePackageModal_DependantsTabText => _lingua_InstancePackageModal_DependantsTabText;

    public global::System.IObservable<string> InstancePackageModal_OverviewLabelText => _lingua_InstancePackageModal_OverviewLabelText;

    public global::System.IObservable<string> InstanceSetupPage_RefreshingLabelText => _lingua_InstanceSetupPage_RefreshingLabelText;

    public global::System.IObservable<string> AssetImporterDialog_Title => _lingua_AssetImporterDialog_Title;

    public global::System.IObservable<string> AssetImporterDialog_PackageNotFoundLabelText => _lingua_AssetImporterDialog_PackageNotFoundLabelText;

    public global::System.IObservable<string> AssetImporterDialog_PortableLabelText => _lingua_AssetImporterDialog_PortableLabelText;

    public global::System.IObservable<string> AssetImporterDialog_AsPackageLabelText => _lingua_AssetImporterDialog_AsPackageLabelText;

    public global::System.IObservable<string> AssetImporterDialog_AsAssetLabelText => _lingua_AssetImporterDialog_AsAssetLabelText;

    public global::System.IObservable<string> AssetImporterDialog_AsAssetDescription => _lingua_AssetImporterDialog_AsAssetDescription;

    public global::System.IObservable<string> AssetImporterDialog_AsAssetPrompt => _lingua_AssetImporterDialog_AsAssetPrompt;

    public global::System.IObservable<string> AssetImporterDialog_Prompt => _lingua_AssetImporterDialog_Prompt;

    public global::System.IObservable<string> AssetImporterDialog_IdentifyingLabelText => _lingua_AssetImporterDialog_IdentifyingLabelText;

    public global::System.IObservable<string> InstancePropertiesPage_QuickConnectLabelText => _lingua_InstancePropertiesPage_QuickConnectLabelText;

    public global::System.IObservable<string> AssetKind_Mod => _lingua_AssetKind_Mod;

    public global::System.IObservable<string> AssetKind_ResourcePack => _lingua_AssetKind_ResourcePack;

    public global::System.IObservable<string> AssetKind_Save => _lingua_AssetKind_Save;

    public global::System.IObservable<string> AssetKind_Screenshot => _lingua_AssetKind_Screenshot;

    public global::System.IObservable<string> AssetKind_Server => _lingua_AssetKind_Server;

    /// <summary>
    /// Every property returns the same field reference on every read. Many subscribers to one key
    /// therefore share a single observable instance, not separate copies.
    /// </summary>
    public global::System.IObservable<string> MainWindow_ExportModpackMenuText => _lingua_MainWindow_ExportModpackMenuText;

    /// <summary>
    /// Add, Remove, Update and Unknown are four sibling keys. Code choosing among them by an action
    /// value must map each case itself, because this class only exposes the streams.
    /// </summary>
    public global::System.IObservable<string> InstanceActionCard_AddText => _lingua_InstanceActionCard_AddText;

    public global::System.IObservable<string> InstanceActionCard_RemoveText => _lingua_InstanceActionCard_RemoveText;

    public global::System.IObservable<string> InstanceActionCard_UpdateText => _lingua_InstanceActionCard_UpdateText;

    public global::System.IObservable<string> InstanceActionCard_UnknownText => _lingua_InstanceActionCard_UnknownText;

    /// <summary>
    /// The activity statistics labels (total hours, session count, active days and rank) are plain
    /// text keys. Any numbers shown next to them come from elsewhere, not from these observables.
    /// </summary>
    public global::System.IObservable<string> InstanceActivitiesPage_TotalHoursLabelText => _lingua_InstanceActivitiesPage_TotalHoursLabelText;

    public global::System.IObservable<string> InstanceActivitiesPage_SessionCountLabelText => _lingua_InstanceActivitiesPage_SessionCountLabelText;

    public global::System.IObservable<string> InstanceActivitiesPage_ActiveDaysLabelText => _lingua_InstanceActivitiesPage_ActiveDaysLabelText;

    public global::System.IObservable<string> InstanceActivitiesPage_TotalHoursRankLabelText => _lingua_InstanceActivitiesPage_TotalHoursRankLabelText;

    public global::System.IObservable<string> InstanceActivitiesPage_ChangelogLabelText => _lingua_InstanceActivitiesPage_ChangelogLabelText;

    public global::System.IObservable<string> AssetKind_DataPack => _lingua_AssetKind_DataPack;

    /// <summary>
    /// The filter label and its three filter-category texts are separate keys. SourceLocal and
    /// SourceImport follow as options for the source filter in this list.
    /// </summary>
    public global::System.IObservable<string> InstanceFilesPage_FilterLabelText => _lingua_InstanceFilesPage_FilterLabelText;

    public global::System.IObservable<string> InstanceFilesPage_LoaderFilterText => _lingua_InstanceFilesPage_LoaderFilterText;

    public global::System.IObservable<string> InstanceFilesPage_StatusFilterText => _lingua_InstanceFilesPage_StatusFilterText;

    public global::System.IObservable<string> InstanceFilesPage_SourceFilterText => _lingua_InstanceFilesPage_SourceFilterText;

    public global::System.IObservable<string> InstanceFilesPage_SourceLocalText => _lingua_InstanceFilesPage_SourceLocalText;

    public global::System.IObservable<string> InstanceFilesPage_SourceImportText => _lingua_InstanceFilesPage_SourceImportText;

    public global::System.IObservable<string> InstanceFilesPage_ModInfoBarTitle => _lingua_InstanceFilesPage_ModInfoBarTitle;

    public global::System.IObservable<string> InstanceFilesPage_ModInfoBarText => _lingua_InstanceFilesPage_ModInfoBarText;

    /// <summary>
    /// The asset detail labels (file name, mod id, license, size, last modified and status) each
    /// have their own key. Adding a new detail field requires both a property and its matching
    /// _lingua_ field.
    /// </summary>
    public global::System.IObservable<string> InstanceFilesPage_AssetFileNameLabelText => _lingua_InstanceFilesPage_AssetFileNameLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetModIdLabelText => _lingua_InstanceFilesPage_AssetModIdLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetLicenseLabelText => _lingua_InstanceFilesPage_AssetLicenseLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetFileSizeLabelText => _lingua_InstanceFilesPage_AssetFileSizeLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetLastModifiedLabelText => _lingua_InstanceFilesPage_AssetLastModifiedLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetStatusLabelText => _lingua_InstanceFilesPage_AssetStatusLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetVisitWebsiteButtonText => _lingua_InstanceFilesPage_AssetVisitWebsiteButtonText;

    public global::System.IObservable<string> InstanceFilesPage_DetailsLabelText => _lingua_InstanceFilesPage_DetailsLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetPackFormatLabelText => _lingua_InstanceFilesPage_AssetPackFormatLabelText;

    public global::System.IObservable<string> InstanceFilesPage_AssetEmptyPrompt => _lingua_InstanceFilesPage_AssetEmptyPrompt;

    public global::System.IObservable<string> InstanceFilesPage_DataPacksLabelText => _lingua_InstanceFilesPage_DataPacksLabelText;

    public global::System.IObservable<string> InstanceFilesPage_PlayersLabelText => _lingua_InstanceFilesPage_PlayersLabelText;

    /// <summary>
    /// The server resource-pack preference has a label, an accept text, a reject text and a prompt
    /// text, all separate. Checking and unavailable states follow as two more keys.
    /// </summary>
    public global::System.IObservable<string> InstanceFilesPage_ServerResourcePackPreferenceLabelText => _lingua_InstanceFilesPage_ServerResourcePackPreferenceLabelText;

    public global::System.IObservable<string> InstanceFilesPage_ServerResourcePackAcceptText => _lingua_InstanceFilesPage_ServerResourcePackAcceptText;

    public global::System.IObservable<string> InstanceFilesPage_ServerResourcePackRejectText => _lingua_InstanceFilesPage_ServerResourcePackRejectText;

    public global::System.IObservable<string> InstanceFilesPage_ServerResourcePackPromptText => _lingua_InstanceFilesPage_ServerResourcePackPromptText;

    public global::System.IObservable<string> InstanceFilesPage_ServerCheckingText => _lingua_InstanceFilesPage_ServerCheckingText;

    public global::System.IObservable<string> InstanceFilesPage_ServerUnavailableText => _lingua_InstanceFilesPage_ServerUnavailableText;

    /// <summary>
    /// ModpackExporterDialog keys span basic fields, advanced options and tooltips. The
    /// IncludingSource and OfflineMode entries each pair a label with a ToolTip key, so a tooltip
    /// is its own subscription, not part of its label.
    /// </summary>
    public global::System.IObservable<string> ModpackExporterDialog_NameLabelText => _lingua_ModpackExporterDialog_NameLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_AuthorLabelText => _lingua_ModpackExporterDialog_AuthorLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_Title => _lingua_ModpackExporterDialog_Title;

    public global::System.IObservable<string> ModpackExporterDialog_AttachmentsLabelText => _lingua_ModpackExporterDialog_AttachmentsLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_AttachmentsPrompt => _lingua_ModpackExporterDialog_AttachmentsPrompt;

    public global::System.IObservable<string> ModpackExporterDialog_VersionLabelText => _lingua_ModpackExporterDialog_VersionLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_FormatLabelText => _lingua_ModpackExporterDialog_FormatLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_PackagesLabelText => _lingua_ModpackExporterDialog_PackagesLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_ModLoaderLabelText => _lingua_ModpackExporterDialog_ModLoaderLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_AdvancedOptionsLabelText => _lingua_ModpackExporterDialog_AdvancedOptionsLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_TridentOptionsInfoBarText => _lingua_ModpackExporterDialog_TridentOptionsInfoBarText;

    public global::System.IObservable<string> ModpackExporterDialog_IncludingSourceLabelText => _lingua_ModpackExporterDialog_IncludingSourceLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_IncludingSourceToolTip => _lingua_ModpackExporterDialog_IncludingSourceToolTip;

    public global::System.IObservable<string> ModpackExporterDialog_ConnectServerText => _lingua_ModpackExporterDialog_ConnectServerText;

    /// <summary>
    /// The memory and argument label keys hold only label text. The values entered next to them are
    /// not handled by this class.
    /// </summary>
    public global::System.IObservable<string> ModpackExporterDialog_JavaMaxMemoryLabelText => _lingua_ModpackExporterDialog_JavaMaxMemoryLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_JavaAdditionalArgumentsLabelText => _lingua_ModpackExporterDialog_JavaAdditionalArgumentsLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_OfflineModeLabelText => _lingua_ModpackExporterDialog_OfflineModeLabelText;

    public global::System.IObservable<string> ModpackExporterDialog_OfflineModeToolTip => _lingua_ModpackExporterDialog_OfflineModeToolTip;

    /// <summary>
    /// This InstanceFilesPage key appears apart from the rest of its group, after the exporter
    /// keys. Grouping by prefix here does not follow position in the file.
    /// </summary>
    public global::System.IObservable<string> InstanceFilesPage_DescriptionLabelText => _lingua_InstanceFilesPage_DescriptionLabelText;

    /// <summary>
    /// The four account-kind texts are independent keys. Code that maps an account type to a
    /// display string must handle each of them explicitly.
    /// </summary>
    public global::System.IObservable<string> Account_Microsoft => _lingua_Account_Microsoft;

    public global::System.IObservable<string> Account_Offline => _lingua_Account_Offline;

    public global::System.IObservable<string> Account_Trial => _lingua_Account_Trial;

    public global::System.IObservable<string> Account_AuthlibInjector => _lingua_Account_AuthlibInjector;

    public global::System.IObservable<string> LandingPage_RecentPlayButtonText => _lingua_LandingPage_RecentPlayButtonText;

    public global::System.IObservable<string> LandingPage_MinecraftNewsLabelText => _lingua_LandingPage_MinecraftNewsLabelText;

    public global::System.IObservable<string> LandingPage_ReadMinecraftNewsButtonText => _lingua_LandingPage_ReadMinecraftNewsButtonText;

    public global::System.IObservable<string> LandingPage_StatisticsActiveDaysLabelText => _lingua_LandingPage_StatisticsActiveDaysLabelText;

    public global::System.IObservable<string> LandingPage_StatisticsSessionsLabelText => _lingua_LandingPage_StatisticsSessionsLabelText;

    public global::System.IObservable<string> LandingPage_StatisticsHoursLabelText => _lingua_LandingPage_StatisticsHoursLabelText;

    public global::System.IObservable<string> LandingPage_OverviewInstancesLabelText => _lingua_LandingPage_OverviewInstancesLabelText;

    public global::System.IObservable<string> LandingPage_OverviewAccountsLabelText => _lingua_LandingPage_OverviewAccountsLabelText;

    public global::System.IObservable<string> LandingPage_UpdateAvailableInfoBarTitle => _lingua_LandingPage_UpdateAvailableInfoBarTitle;

    public global::System.IObservable<string> LandingPage_UpdateAvailableInfoBarAction => _lingua_LandingPage_UpdateAvailableInfoBarAction;

    /// <summary>
    /// The loader editor keys and the loader picker title belong to two different prefixes, so a
    /// change to one dialog's text does not touch the other.
    /// </summary>
    public global::System.IObservable<string> LoaderEditorDialog_VersionLabelText => _lingua_LoaderEditorDialog_VersionLabelText;

    public global::System.IObservable<string> LoaderEditorDialog_NoLoaderText => _lingua_LoaderEditorDialog_NoLoaderText;

    public global::System.IObservable<string> LoaderEditorDialog_NoLoaderPrompt => _lingua_LoaderEditorDialog_NoLoaderPrompt;

    public global::System.IObservable<string> LoaderEditorDialog_AddLoaderButtonText => _lingua_LoaderEditorDialog_AddLoaderButtonText;

    public global::System.IObservable<string> LoaderPickerDialog_Title => _lingua_LoaderPickerDialog_Title;

    public global::System.IObservable<string> SettingsPage_RestartRequiredLabelText => _lingua_SettingsPage_RestartRequiredLabelText;

    public global::System.IObservable<string> InstanceStoragePage_OpenFolderButtonText => _lingua_InstanceStoragePage_OpenFolderButtonText;

    public global::System.IObservable<string> InstanceStoragePage_BuildFolderLinkText => _lingua_InstanceStoragePage_BuildFolderLinkText;

    public global::System.IObservable<string> InstanceStoragePage_ImportFolderLinkText => _lingua_InstanceStoragePage_ImportFolderLinkText;

    public global::System.IObservable<string> InstanceStoragePage_PersistFolderLinkText => _lingua_InstanceStoragePage_PersistFolderLinkText;

    public global::System.IObservable<string> InstanceStoragePage_GotoExplorerButtonText => _lingua_InstanceStoragePage_GotoExplorerButtonText;

    public global::System.IObservable<string> AssetKind_ShaderPack => _lingua_AssetKind_ShaderPack;

    public global::System.IObservable<string> InstanceStoragePage_BreakdownLabelText => _lingua_InstanceStoragePage_BreakdownLabelText;

    public global::System.IObservable<string> InstanceStoragePage_AdditionalLabelText => _lingua_InstanceStoragePage_AdditionalLabelText;

    public global::System.IObservable<string> AssetKind_Log => _lingua_AssetKind_Log;

    public global::System.IObservable<string> AssetKind_CrashReport => _lingua_AssetKind_CrashReport;

    public global::System.IObservable<string> AssetKind_Config => _lingua_AssetKind_Config;

    public global::System.IObservable<string> InstanceStoragePage_OtherLabelText => _lingua_InstanceStoragePage_OtherLabelText;

    public global::System.IObservable<string> GameCrashReportModal_Title => _lingua_GameCrashReportModal_Title;

    public global::System.IObservable<string> GameCrashReportModal_ExitCodeLabelText => _lingua_GameCrashReportModal_ExitCodeLabelText;

    public global::System.IObservable<string> GameCrashReportModal_MinecraftVersionLabelText => _lingua_GameCrashReportModal_MinecraftVersionLabelText;

    public global::System.IObservable<string> GameCrashReportModal_PlayTimeLabelText => _lingua_GameCrashReportModal_PlayTimeLabelText;

    public global::System.IObservable<string> GameCrashReportModal_ModLoaderLabelText => _lingua_GameCrashReportModal_ModLoaderLabelText;

    public global::System.IObservable<string> GameCrashReportModal_SystemEnvironmentTitle => _lingua_GameCrashReportModal_SystemEnvironmentTitle;

    public global::System.IObservable<string> GameCrashReportModal_OperatingSystemLabelText => _lingua_GameCrashReportModal_OperatingSystemLabelText;

    public global::System.IObservable<string> GameCrashReportModal_JavaVersionLabelText => _lingua_GameCrashReportModal_JavaVersionLabelText;

    public global::System.IObservable<string> GameCrashReportModal_JavaPathLabelText => _lingua_GameCrashReportModal_JavaPathLabelText;

    public global::System.IObservable<string> GameCrashReportModal_AllocatedMemoryLabelText => _lingua_GameCrashReportModal_AllocatedMemoryLabelText;

    public global::System.IObservable<string> GameCrashReportModal_LastLogOutputTitle => _lingua_GameCrashReportModal_LastLogOutputTitle;

    public global::System.IObservable<string> GameCrashReportModal_OpenLatestLogButtonText => _lingua_GameCrashReportModal_OpenLatestLogButtonText;

    public global::System.IObservable<string> GameCrashReportModal_OpenCrashReportButtonText => _lingua_GameCrashReportModal_OpenCrashReportButtonText;

    public global::System.IObservable<string> GameCrashReportModal_OpenGameDirectoryButtonText => _lingua_GameCrashReportModal_OpenGameDirectoryButtonText;

    public global::System.IObservable<string> GameCrashReportModal_ExportButtonText => _lingua_GameCrashReportModal_ExportButtonText;

    public global::System.IObservable<string> GameCrashReportModal_ExportDiagnosticPackageMenuText => _lingua_GameCrashReportModal_ExportDiagnosticPackageMenuText;

    public global::System.IObservable<string> GameCrashReportModal_ExportAnalysisPackageMenuText => _lingua_GameCrashReportModal_ExportAnalysisPackageMenuText;

    public global::System.IObservable<string> GameCrashReportModal_CopyReportButtonText => _lingua_GameCrashReportModal_CopyReportButtonText;

    public global::System.IObservable<string> GameCrashReportModal_CloseButtonText => _lingua_GameCrashReportModal_CloseButtonText;

    public global::System.IObservable<string> MainWindow_InstanceLaunchingDangerNotificationDiagnoseText => _lingua_MainWindow_InstanceLaunchingDangerNotificationDiagnoseText;

    public global::System.IObservable<string> GameCrashReportModal_ExportDialogTitle => _lingua_GameCrashReportModal_ExportDialogTitle;

    /// <summary>
    /// The AiExport keys cover confirm, uploading, writing, success and failure states, mostly as
    /// Title and Message pairs. A progress view subscribes to the pair for its current state.
    /// </summary>
    public global::System.IObservable<string> GameCrashReportModal_AiExportDialogTitle => _lingua_GameCrashReportModal_AiExportDialogTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportUploadingTitle => _lingua_GameCrashReportModal_AiExportUploadingTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportUploadingMessage => _lingua_GameCrashReportModal_AiExportUploadingMessage;

    public global::System.IObservable<string> GameCrashReportModal_AiExportWritingTitle => _lingua_GameCrashReportModal_AiExportWritingTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportWritingMessage => _lingua_GameCrashReportModal_AiExportWritingMessage;

    public global::System.IObservable<string> GameCrashReportModal_AiExportSuccessTitle => _lingua_GameCrashReportModal_AiExportSuccessTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportSuccessMessage => _lingua_GameCrashReportModal_AiExportSuccessMessage;

    public global::System.IObservable<string> GameCrashReportModal_AiExportFailedTitle => _lingua_GameCrashReportModal_AiExportFailedTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportUploadFailedTitle => _lingua_GameCrashReportModal_AiExportUploadFailedTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportUploadFailedMessage => _lingua_GameCrashReportModal_AiExportUploadFailedMessage;

    public global::System.IObservable<string> GameCrashReportModal_AiExportLogUnavailableTitle => _lingua_GameCrashReportModal_AiExportLogUnavailableTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportLogUnavailableMessage => _lingua_GameCrashReportModal_AiExportLogUnavailableMessage;

    public global::System.IObservable<string> GameCrashReportModal_AiExportConfirmTitle => _lingua_GameCrashReportModal_AiExportConfirmTitle;

    public global::System.IObservable<string> GameCrashReportModal_AiExportConfirmBodyText => _lingua_GameCrashReportModal_AiExportConfirmBodyText;

    /// <summary>
    /// The update modal keys are the title, a confirm button text and a fallback label for when no
    /// release notes are shown.
    /// </summary>
    public global::System.IObservable<string> AppUpdateModal_Title => _lingua_AppUpdateModal_Title;

    public global::System.IObservable<string> AppUpdateModal_ConfirmButtonText => _lingua_AppUpdateModal_ConfirmButtonText;

    public global::System.IObservable<string> AppUpdateModal_NoReleaseNotesLabelText => _lingua_AppUpdateModal_NoReleaseNotesLabelText;

    public global::System.IObservable<string> MainWindow_InstanceCrashedDangerNotificationTitle => _lingua_MainWindow_InstanceCrashedDangerNotificationTitle;

    public global::System.IObservable<string> MainWindow_InstanceCrashedDangerNotificationMessage => _lingua_MainWindow_InstanceCrashedDangerNotificationMessage;

    /// <summary>
    /// ProxySettingsDialog has three mode titles, with only the Auto mode carrying a description
    /// and a subtitle. Protocol, address, port and authentication labels follow as separate keys.
    /// </summary>
    public global::System.IObservable<string> ProxySettingsDialog_Title => _lingua_ProxySettingsDialog_Title;

    public global::System.IObservable<string> ProxySettingsDialog_ModeAutoTitle => _lingua_ProxySettingsDialog_ModeAutoTitle;

    public global::System.IObservable<string> ProxySettingsDialog_ModeManualTitle => _lingua_ProxySettingsDialog_ModeManualTitle;

    public global::System.IObservable<string> ProxySettingsDialog_ModeDisabledTitle => _lingua_ProxySettingsDialog_ModeDisabledTitle;

    public global::System.IObservable<string> ProxySettingsDialog_AutoDescription => _lingua_ProxySettingsDialog_AutoDescription;

    public global::System.IObservable<string> ProxySettingsDialog_AutoSubtitle => _lingua_ProxySettingsDialog_AutoSubtitle;

    public global::System.IObservable<string> ProxySettingsDialog_ProtocolLabelText => _lingua_ProxySettingsDialog_ProtocolLabelText;

    public global::System.IObservable<string> ProxySettingsDialog_AddressLabelText => _lingua_ProxySettingsDialog_AddressLabelText;

    public global::System.IObservable<string> ProxySettingsDialog_PortLabelText => _lingua_ProxySettingsDialog_PortLabelText;

    public global::System.IObservable<string> ProxySettingsDialog_AuthenticationTitle => _lingua_ProxySettingsDialog_AuthenticationTitle;

    public global::System.IObservable<string> ProxySettingsDialog_UsernameLabelText => _lingua_ProxySettingsDialog_UsernameLabelText;

    public global::System.IObservable<string> ProxySettingsDialog_PasswordLabelText => _lingua_ProxySettingsDialog_PasswordLabelText;

    /// <summary>
    /// Subscribe returns an IDisposable. Disposing it detaches the observer from this shared
    /// stream, which otherwise keeps a reference to that observer for as long as the subscription
    /// lasts.
    /// </summary>
    public global::System.IObservable<string> ProxySettingsDialog_TestConnectionButtonText => _lingua_ProxySettingsDialog_TestConnectionButtonText;
}
