/*
 * Exposes a fixed set of interface texts as read-only IObservable<string> properties, one per key,
 * so that a caller subscribes to a text and can receive new values over time instead of reading a
 * plain string once. Each property is an expression-bodied getter that returns the field whose
 * name is the property name with the _lingua_ prefix in front, so a property and its field must
 * always be renamed together or the class stops compiling. No property computes, caches, formats
 * or converts anything. The observables, and whatever strings they emit, come entirely from those
 * fields. The keys cover snapshots, package and modpack dialogs, garbage collection in settings,
 * authlib account creation, the app menu, the about modal, dependency and jar-in-jar scanning, the
 * instance pages and recipes.
 */
using Irihi.Lingua;
using System;

namespace Polymerium.Avalonia
{
    public partial class LanguageManager : ILinguaManager
    {
        /// <summary>
        /// The getter is only a field read, so it runs on every access and returns whatever
        /// observable the field holds at that moment. A subscriber keeps the instance it subscribed
        /// to, even if the field is later assigned a new one. If the field holds null, this returns
        /// null, and a caller that calls Subscribe on the result gets a NullReferenceException. The
        /// same holds for every property below.
        /// </summary>
        public IObservable<string> InstancePackageModal_SkippedStatusText => _lingua_InstancePackageModal_SkippedStatusText;
        /// <summary>
        /// Snapshot portal keys. Titles, descriptions, label texts and the hint are separate
        /// observables rather than one composed string. Any combination, such as a label text next
        /// to a time or a count, is built by the subscriber, not here.
        /// </summary>
        public IObservable<string> SnapshotPortalPage_Title => _lingua_SnapshotPortalPage_Title;
        public IObservable<string> SnapshotPortalPage_Subtitle => _lingua_SnapshotPortalPage_Subtitle;
        public IObservable<string> SnapshotPortalPage_CreateTitle => _lingua_SnapshotPortalPage_CreateTitle;
        public IObservable<string> SnapshotPortalPage_CreateDescription => _lingua_SnapshotPortalPage_CreateDescription;
        public IObservable<string> SnapshotPortalPage_CreateLastTimeLabelText => _lingua_SnapshotPortalPage_CreateLastTimeLabelText;
        public IObservable<string> SnapshotPortalPage_CreateNeverText => _lingua_SnapshotPortalPage_CreateNeverText;
        public IObservable<string> SnapshotPortalPage_ViewTitle => _lingua_SnapshotPortalPage_ViewTitle;
        public IObservable<string> SnapshotPortalPage_ViewDescription => _lingua_SnapshotPortalPage_ViewDescription;
        public IObservable<string> SnapshotPortalPage_ViewCountLabelText => _lingua_SnapshotPortalPage_ViewCountLabelText;
        public IObservable<string> SnapshotPortalPage_Hint => _lingua_SnapshotPortalPage_Hint;
        /// <summary>
        /// Snapshot management page keys. LabelLabelText is the key Label with the LabelText suffix
        /// used throughout this class. It stays as it stands because the field name has to match it
        /// exactly.
        /// </summary>
        public IObservable<string> SnapshotManagementPage_Title => _lingua_SnapshotManagementPage_Title;
        public IObservable<string> SnapshotManagementPage_LabelLabelText => _lingua_SnapshotManagementPage_LabelLabelText;
        public IObservable<string> SnapshotManagementPage_RemarkLabelText => _lingua_SnapshotManagementPage_RemarkLabelText;
        public IObservable<string> SnapshotManagementPage_NoRemarkText => _lingua_SnapshotManagementPage_NoRemarkText;
        public IObservable<string> SnapshotManagementPage_PackageCountLabelText => _lingua_SnapshotManagementPage_PackageCountLabelText;
        public IObservable<string> SnapshotManagementPage_FileCountLabelText => _lingua_SnapshotManagementPage_FileCountLabelText;
        public IObservable<string> SnapshotManagementPage_TotalSizeLabelText => _lingua_SnapshotManagementPage_TotalSizeLabelText;
        public IObservable<string> SnapshotManagementPage_GameVersionLabelText => _lingua_SnapshotManagementPage_GameVersionLabelText;
        public IObservable<string> SnapshotManagementPage_LoaderLabelText => _lingua_SnapshotManagementPage_LoaderLabelText;
        /// <summary>
        /// This is one of two SnapshotsModal keys. The other, OpenDatabaseDangerNotificationTitle,
        /// sits further down with later snapshot keys. Member order in a C# class has no effect on
        /// lookup or binding, so grouping here is only by position.
        /// </summary>
        public IObservable<string> SnapshotsModal_Title => _lingua_SnapshotsModal_Title;
        /// <summary>
        /// The modpack exporter dialog has three keys: two tag texts and a type label. The online
        /// and offline tags are distinct observables, so each can change without affecting the
        /// other.
        /// </summary>
        public IObservable<string> ModpackExporterDialog_OnlineTagText => _lingua_ModpackExporterDialog_OnlineTagText;
        public IObservable<string> ModpackExporterDialog_OfflineTagText => _lingua_ModpackExporterDialog_OfflineTagText;
        public IObservable<string> ModpackExporterDialog_TypeLabelText => _lingua_ModpackExporterDialog_TypeLabelText;
        /// <summary>
        /// Package button keys: a load-failure title and tooltip, and three action button texts.
        /// InstancePackageModal_SkippedStatusText above belongs to a different prefix even though
        /// it sits at the top.
        /// </summary>
        public IObservable<string> InstancePackageButton_LoadFailedTitleText => _lingua_InstancePackageButton_LoadFailedTitleText;
        public IObservable<string> InstancePackageButton_LoadFailedToolTipText => _lingua_InstancePackageButton_LoadFailedToolTipText;
        public IObservable<string> InstancePackageButton_RetryButtonText => _lingua_InstancePackageButton_RetryButtonText;
        public IObservable<string> InstancePackageButton_EditPrefButtonText => _lingua_InstancePackageButton_EditPrefButtonText;
        public IObservable<string> InstancePackageButton_RemoveEntryButtonText => _lingua_InstancePackageButton_RemoveEntryButtonText;
        /// <summary>
        /// Garbage collection keys in settings, one per stage: button, confirmation title and
        /// message, progress title with separate scanning and cleaning texts, success title and
        /// message, and a danger title. Each stage is its own observable, so a subscriber picks the
        /// one for the stage it shows.
        /// </summary>
        public IObservable<string> SettingsPage_GarbageCollectButtonText => _lingua_SettingsPage_GarbageCollectButtonText;
        public IObservable<string> SettingsPage_GarbageCollectConfirmationTitle => _lingua_SettingsPage_GarbageCollectConfirmationTitle;
        public IObservable<string> SettingsPage_GarbageCollectConfirmationMessage => _lingua_SettingsPage_GarbageCollectConfirmationMessage;
        public IObservable<string> SettingsPage_GarbageCollectProgressTitle => _lingua_SettingsPage_GarbageCollectProgressTitle;
        public IObservable<string> SettingsPage_GarbageCollectProgressScanningText => _lingua_SettingsPage_GarbageCollectProgressScanningText;
        public IObservable<string> SettingsPage_GarbageCollectProgressCleaningText => _lingua_SettingsPage_GarbageCollectProgressCleaningText;
        public IObservable<string> SettingsPage_GarbageCollectSuccessTitle => _lingua_SettingsPage_GarbageCollectSuccessTitle;
        public IObservable<string> SettingsPage_GarbageCollectSuccessMessage => _lingua_SettingsPage_GarbageCollectSuccessMessage;
        public IObservable<string> SettingsPage_GarbageCollectDangerTitle => _lingua_SettingsPage_GarbageCollectDangerTitle;
        /// <summary>
        /// There are eight authlib account creation keys, from title through field labels, login,
        /// done subtitle, drop hint and a warning. Field labels such as ServerUrl, Username and
        /// Password are texts only. No value entered by a user passes through these properties.
        /// </summary>
        public IObservable<string> AccountCreationAuthlib_Title => _lingua_AccountCreationAuthlib_Title;
        public IObservable<string> AccountCreationAuthlib_ServerUrl => _lingua_AccountCreationAuthlib_ServerUrl;
        public IObservable<string> AccountCreationAuthlib_Username => _lingua_AccountCreationAuthlib_Username;
        public IObservable<string> AccountCreationAuthlib_Password => _lingua_AccountCreationAuthlib_Password;
        public IObservable<string> AccountCreationAuthlib_Login => _lingua_AccountCreationAuthlib_Login;
        public IObservable<string> AccountCreationAuthlib_DoneSubtitle => _lingua_AccountCreationAuthlib_DoneSubtitle;
        public IObservable<string> AccountCreationAuthlib_DropHint => _lingua_AccountCreationAuthlib_DropHint;
        public IObservable<string> AccountCreationAuthlib_InsecureServerUrlWarning => _lingua_AccountCreationAuthlib_InsecureServerUrlWarning;
        /// <summary>
        /// There are fifteen app menu keys. Top-level menu names (File, View, Help) and their item
        /// texts are flat sibling properties. Nothing in this class expresses which item belongs
        /// under which menu.
        /// </summary>
        public IObservable<string> AppMenu_AboutText => _lingua_AppMenu_AboutText;
        public IObservable<string> AppMenu_SettingsText => _lingua_AppMenu_SettingsText;
        public IObservable<string> AppMenu_FileText => _lingua_AppMenu_FileText;
        public IObservable<string> AppMenu_NewInstanceText => _lingua_AppMenu_NewInstanceText;
        public IObservable<string> AppMenu_ViewText => _lingua_AppMenu_ViewText;
        public IObservable<string> AppMenu_HomeText => _lingua_AppMenu_HomeText;
        public IObservable<string> AppMenu_MarketplaceText => _lingua_AppMenu_MarketplaceText;
        public IObservable<string> AppMenu_AccountsText => _lingua_AppMenu_AccountsText;
        public IObservable<string> AppMenu_StorageText => _lingua_AppMenu_StorageText;
        public IObservable<string> AppMenu_InstancesText => _lingua_AppMenu_InstancesText;
        public IObservable<string> AppMenu_RecipesText => _lingua_AppMenu_RecipesText;
        public IObservable<string> AppMenu_FullScreenText => _lingua_AppMenu_FullScreenText;
        public IObservable<string> AppMenu_HelpText => _lingua_AppMenu_HelpText;
        public IObservable<string> AppMenu_CheckForUpdatesText => _lingua_AppMenu_CheckForUpdatesText;
        public IObservable<string> AppMenu_FeedbackText => _lingua_AppMenu_FeedbackText;
        /// <summary>
        /// There are nine about modal keys: a slogan, six row labels and one danger notification
        /// title. The labels carry only the label text. The commit, runtime, platform and link
        /// values they sit beside are not supplied by these properties.
        /// </summary>
        public IObservable<string> AboutModal_Slogan => _lingua_AboutModal_Slogan;
        public IObservable<string> AboutModal_CommitLabel => _lingua_AboutModal_CommitLabel;
        public IObservable<string> AboutModal_RuntimeLabel => _lingua_AboutModal_RuntimeLabel;
        public IObservable<string> AboutModal_PlatformLabel => _lingua_AboutModal_PlatformLabel;
        public IObservable<string> AboutModal_RepositoryLabel => _lingua_AboutModal_RepositoryLabel;
        public IObservable<string> AboutModal_DocumentationLabel => _lingua_AboutModal_DocumentationLabel;
        public IObservable<string> AboutModal_IssuesLabel => _lingua_AboutModal_IssuesLabel;
        public IObservable<string> AboutModal_LicenseLabel => _lingua_AboutModal_LicenseLabel;
        public IObservable<string> AboutModal_OpenLinkDangerNotificationTitle => _lingua_AboutModal_OpenLinkDangerNotificationTitle;
        /// <summary>
        /// These two MainWindow keys are danger notification titles. The MainWindow button texts
        /// appear further down. Both runs use the same MainWindow_ prefix and differ only by
        /// suffix.
        /// </summary>
        public IObservable<string> MainWindow_OpenGitHubDangerNotificationTitle => _lingua_MainWindow_OpenGitHubDangerNotificationTitle;
        public IObservable<string> MainWindow_CheckForUpdatesDangerNotificationTitle => _lingua_MainWindow_CheckForUpdatesDangerNotificationTitle;
        /// <summary>
        /// There are nine dependency graph modal keys. Count labels (total, visible, hidden,
        /// dependency, missing) are kept apart from section titles and tag texts. The numbers
        /// themselves are not produced or formatted by this class.
        /// </summary>
        public IObservable<string> InstanceDependencyGraphModal_TotalPackagesLabel => _lingua_InstanceDependencyGraphModal_TotalPackagesLabel;
        public IObservable<string> InstanceDependencyGraphModal_VisiblePackagesLabel => _lingua_InstanceDependencyGraphModal_VisiblePackagesLabel;
        public IObservable<string> InstanceDependencyGraphModal_HiddenPackagesLabel => _lingua_InstanceDependencyGraphModal_HiddenPackagesLabel;
        public IObservable<string> InstanceDependencyGraphModal_DependencyCountLabel => _lingua_InstanceDependencyGraphModal_DependencyCountLabel;
        public IObservable<string> InstanceDependencyGraphModal_DependenciesTitle => _lingua_InstanceDependencyGraphModal_DependenciesTitle;
        public IObservable<string> InstanceDependencyGraphModal_DependentsTitle => _lingua_InstanceDependencyGraphModal_DependentsTitle;
        public IObservable<string> InstanceDependencyGraphModal_MissingTagText => _lingua_InstanceDependencyGraphModal_MissingTagText;
        public IObservable<string> InstanceDependencyGraphModal_MissingCountLabel => _lingua_InstanceDependencyGraphModal_MissingCountLabel;
        public IObservable<string> InstanceDependencyGraphModal_RequiredTagText => _lingua_InstanceDependencyGraphModal_RequiredTagText;
        /// <summary>
        /// There are twelve jar-in-jar scanner modal keys, covering the idle, scanning, empty and
        /// result states, plus search and header texts. ScanButton and RescanButton are separate
        /// keys, so their wording can differ.
        /// </summary>
        public IObservable<string> JarInJarScannerModal_Title => _lingua_JarInJarScannerModal_Title;
        public IObservable<string> JarInJarScannerModal_Description => _lingua_JarInJarScannerModal_Description;
        public IObservable<string> JarInJarScannerModal_ScanButton => _lingua_JarInJarScannerModal_ScanButton;
        public IObservable<string> JarInJarScannerModal_ScanningTitle => _lingua_JarInJarScannerModal_ScanningTitle;
        public IObservable<string> JarInJarScannerModal_EmptyTitle => _lingua_JarInJarScannerModal_EmptyTitle;
        public IObservable<string> JarInJarScannerModal_EmptyDescription => _lingua_JarInJarScannerModal_EmptyDescription;
        public IObservable<string> JarInJarScannerModal_RescanButton => _lingua_JarInJarScannerModal_RescanButton;
        public IObservable<string> JarInJarScannerModal_JarFilesLabel => _lingua_JarInJarScannerModal_JarFilesLabel;
        public IObservable<string> JarInJarScannerModal_HiddenModsLabel => _lingua_JarInJarScannerModal_HiddenModsLabel;
        public IObservable<string> JarInJarScannerModal_DuplicateLabel => _lingua_JarInJarScannerModal_DuplicateLabel;
        public IObservable<string> JarInJarScannerModal_SearchPlaceholder => _lingua_JarInJarScannerModal_SearchPlaceholder;
        public IObservable<string> JarInJarScannerModal_EmbeddedInHeader => _lingua_JarInJarScannerModal_EmbeddedInHeader;
        /// <summary>
        /// There are four instance dashboard keys. Three filter texts share the Filter prefix and
        /// differ by level: Information, Warning and Error. The fourth is a tooltip.
        /// </summary>
        public IObservable<string> InstanceDashboardPage_FilterInformationText => _lingua_InstanceDashboardPage_FilterInformationText;
        public IObservable<string> InstanceDashboardPage_FilterWarningText => _lingua_InstanceDashboardPage_FilterWarningText;
        public IObservable<string> InstanceDashboardPage_FilterErrorText => _lingua_InstanceDashboardPage_FilterErrorText;
        public IObservable<string> InstanceDashboardPage_AutoScrollToolTipText => _lingua_InstanceDashboardPage_AutoScrollToolTipText;
        /// <summary>
        /// There are eight instance page keys: four actions, each with a ToolTipText and a
        /// LabelText variant. A new action here needs both properties and both matching fields to
        /// keep the pairs complete.
        /// </summary>
        public IObservable<string> InstancePage_ImportAssetToolTipText => _lingua_InstancePage_ImportAssetToolTipText;
        public IObservable<string> InstancePage_ExportModpackToolTipText => _lingua_InstancePage_ExportModpackToolTipText;
        public IObservable<string> InstancePage_ManageSnapshotsToolTipText => _lingua_InstancePage_ManageSnapshotsToolTipText;
        public IObservable<string> InstancePage_OpenFolderToolTipText => _lingua_InstancePage_OpenFolderToolTipText;
        public IObservable<string> InstancePage_ImportAssetLabelText => _lingua_InstancePage_ImportAssetLabelText;
        public IObservable<string> InstancePage_ExportModpackLabelText => _lingua_InstancePage_ExportModpackLabelText;
        public IObservable<string> InstancePage_ManageSnapshotsLabelText => _lingua_InstancePage_ManageSnapshotsLabelText;
        public IObservable<string> InstancePage_OpenFolderLabelText => _lingua_InstancePage_OpenFolderLabelText;
        /// <summary>
        /// This modal has a single key in this class. Its prefix, ProfileRuleSelectorsModal,
        /// appears nowhere else here.
        /// </summary>
        public IObservable<string> ProfileRuleSelectorsModal_AddSelectorButtonText => _lingua_ProfileRuleSelectorsModal_AddSelectorButtonText;
        /// <summary>
        /// This is the second run of snapshot management page keys, split from the first run
        /// earlier in the class. Both runs share the SnapshotManagementPage_ prefix, so a search by
        /// prefix finds all of them regardless of position.
        /// </summary>
        public IObservable<string> SnapshotManagementPage_ComputeDiffDangerNotificationTitle => _lingua_SnapshotManagementPage_ComputeDiffDangerNotificationTitle;
        public IObservable<string> SnapshotManagementPage_DeleteConfirmationMessage => _lingua_SnapshotManagementPage_DeleteConfirmationMessage;
        public IObservable<string> SnapshotManagementPage_DeleteConfirmationTitle => _lingua_SnapshotManagementPage_DeleteConfirmationTitle;
        public IObservable<string> SnapshotManagementPage_DeleteDangerNotificationTitle => _lingua_SnapshotManagementPage_DeleteDangerNotificationTitle;
        public IObservable<string> SnapshotManagementPage_DeleteSuccessNotificationMessage => _lingua_SnapshotManagementPage_DeleteSuccessNotificationMessage;
        public IObservable<string> SnapshotManagementPage_DeleteSuccessNotificationTitle => _lingua_SnapshotManagementPage_DeleteSuccessNotificationTitle;
        public IObservable<string> SnapshotManagementPage_LoadSnapshotsDangerNotificationTitle => _lingua_SnapshotManagementPage_LoadSnapshotsDangerNotificationTitle;
        public IObservable<string> SnapshotManagementPage_RestoreConfirmationMessage => _lingua_SnapshotManagementPage_RestoreConfirmationMessage;
        public IObservable<string> SnapshotManagementPage_RestoreConfirmationTitle => _lingua_SnapshotManagementPage_RestoreConfirmationTitle;
        public IObservable<string> SnapshotManagementPage_RestoreDangerNotificationTitle => _lingua_SnapshotManagementPage_RestoreDangerNotificationTitle;
        /// <summary>
        /// Although the name ends in Format, the property is still IObservable&lt;string&gt;.
        /// Nothing here substitutes arguments, and the emitted string reaches the subscriber
        /// unchanged.
        /// </summary>
        public IObservable<string> SnapshotManagementPage_RestoreProgressStatusFormat => _lingua_SnapshotManagementPage_RestoreProgressStatusFormat;
        public IObservable<string> SnapshotManagementPage_RestoreProgressTitle => _lingua_SnapshotManagementPage_RestoreProgressTitle;
        public IObservable<string> SnapshotManagementPage_RestoreSuccessNotificationMessage => _lingua_SnapshotManagementPage_RestoreSuccessNotificationMessage;
        public IObservable<string> SnapshotManagementPage_RestoreSuccessNotificationTitle => _lingua_SnapshotManagementPage_RestoreSuccessNotificationTitle;
        public IObservable<string> SnapshotManagementPage_SearchPlaceholder => _lingua_SnapshotManagementPage_SearchPlaceholder;
        public IObservable<string> SnapshotManagementPage_EmptyListLabelText => _lingua_SnapshotManagementPage_EmptyListLabelText;
        /// <summary>
        /// Diff section keys: one section label and four add/remove labels for files and packages.
        /// The counts or lists they label come from elsewhere, not from these observables.
        /// </summary>
        public IObservable<string> SnapshotManagementPage_DiffSectionLabelText => _lingua_SnapshotManagementPage_DiffSectionLabelText;
        public IObservable<string> SnapshotManagementPage_FilesAddedLabelText => _lingua_SnapshotManagementPage_FilesAddedLabelText;
        public IObservable<string> SnapshotManagementPage_FilesRemovedLabelText => _lingua_SnapshotManagementPage_FilesRemovedLabelText;
        public IObservable<string> SnapshotManagementPage_PackagesAddedLabelText => _lingua_SnapshotManagementPage_PackagesAddedLabelText;
        public IObservable<string> SnapshotManagementPage_PackagesRemovedLabelText => _lingua_SnapshotManagementPage_PackagesRemovedLabelText;
        public IObservable<string> SnapshotManagementPage_ConfigInfoLabelText => _lingua_SnapshotManagementPage_ConfigInfoLabelText;
        public IObservable<string> SnapshotManagementPage_RestoreButtonText => _lingua_SnapshotManagementPage_RestoreButtonText;
        public IObservable<string> SnapshotManagementPage_DeleteButtonText => _lingua_SnapshotManagementPage_DeleteButtonText;
        public IObservable<string> SnapshotManagementPage_SelectToViewLabelText => _lingua_SnapshotManagementPage_SelectToViewLabelText;
        /// <summary>
        /// There are three MainWindow button texts. They are distinct keys from the AppMenu ones
        /// with similar names, such as AppMenu_InstancesText and AppMenu_RecipesText, so changing
        /// one does not change the other.
        /// </summary>
        public IObservable<string> MainWindow_InstancesButtonText => _lingua_MainWindow_InstancesButtonText;
        public IObservable<string> MainWindow_RecipesButtonText => _lingua_MainWindow_RecipesButtonText;
        public IObservable<string> MainWindow_SettingsButtonText => _lingua_MainWindow_SettingsButtonText;
        /// <summary>
        /// There are seventeen instances page keys. Search, sort, filter flyout, tag editing, the
        /// empty state and the modpack buttons each have their own key. SortByLastPlayed and
        /// SortByName are texts only; the sorting itself is not done in this class.
        /// </summary>
        public IObservable<string> InstancesPage_Title => _lingua_InstancesPage_Title;
        public IObservable<string> InstancesPage_SearchWatermark => _lingua_InstancesPage_SearchWatermark;
        public IObservable<string> InstancesPage_NewInstanceButtonText => _lingua_InstancesPage_NewInstanceButtonText;
        public IObservable<string> InstancesPage_SortByLastPlayed => _lingua_InstancesPage_SortByLastPlayed;
        public IObservable<string> InstancesPage_SortByName => _lingua_InstancesPage_SortByName;
        public IObservable<string> InstancesPage_FilterButtonText => _lingua_InstancesPage_FilterButtonText;
        public IObservable<string> InstancesPage_FilterFlyoutHeader => _lingua_InstancesPage_FilterFlyoutHeader;
        public IObservable<string> InstancesPage_FilterLoaderLabel => _lingua_InstancesPage_FilterLoaderLabel;
        public IObservable<string> InstancesPage_FilterTagsLabel => _lingua_InstancesPage_FilterTagsLabel;
        public IObservable<string> InstancesPage_FilterClearButtonText => _lingua_InstancesPage_FilterClearButtonText;
        public IObservable<string> InstancesPage_FilterEmptyText => _lingua_InstancesPage_FilterEmptyText;
        public IObservable<string> InstancesPage_EditTagsMenuText => _lingua_InstancesPage_EditTagsMenuText;
        public IObservable<string> InstancesPage_EmptyTitleText => _lingua_InstancesPage_EmptyTitleText;
        public IObservable<string> InstancesPage_EmptySubtitleText => _lingua_InstancesPage_EmptySubtitleText;
        public IObservable<string> InstancesPage_DownloadModpackButtonText => _lingua_InstancesPage_DownloadModpackButtonText;
        public IObservable<string> InstancesPage_ImportModpackButtonText => _lingua_InstancesPage_ImportModpackButtonText;
        public IObservable<string> InstancesPage_MigrateLinkText => _lingua_InstancesPage_MigrateLinkText;
        /// <summary>
        /// Snapshot_UntitledLabelText has a shorter prefix than the page keys around it: Snapshot
        /// alone, with no page or modal name. The next three keys belong to the portal page and the
        /// snapshots modal.
        /// </summary>
        public IObservable<string> Snapshot_UntitledLabelText => _lingua_Snapshot_UntitledLabelText;
        public IObservable<string> SnapshotPortalPage_LatestLabelText => _lingua_SnapshotPortalPage_LatestLabelText;
        public IObservable<string> SnapshotPortalPage_LoadInfoDangerNotificationTitle => _lingua_SnapshotPortalPage_LoadInfoDangerNotificationTitle;
        public IObservable<string> SnapshotsModal_OpenDatabaseDangerNotificationTitle => _lingua_SnapshotsModal_OpenDatabaseDangerNotificationTitle;
        /// <summary>
        /// There are sixteen snapshot creation page keys. Take and Create are separate buttons with
        /// their own danger titles. Success has a title and a message, and the label and remark
        /// inputs each have a placeholder.
        /// </summary>
        public IObservable<string> SnapshotCreationPage_Title => _lingua_SnapshotCreationPage_Title;
        public IObservable<string> SnapshotCreationPage_FileCountLabelText => _lingua_SnapshotCreationPage_FileCountLabelText;
        public IObservable<string> SnapshotCreationPage_TotalSizeLabelText => _lingua_SnapshotCreationPage_TotalSizeLabelText;
        public IObservable<string> SnapshotCreationPage_FilesUnitText => _lingua_SnapshotCreationPage_FilesUnitText;
        public IObservable<string> SnapshotCreationPage_PackageCountLabelText => _lingua_SnapshotCreationPage_PackageCountLabelText;
        public IObservable<string> SnapshotCreationPage_NotTakenLabelText => _lingua_SnapshotCreationPage_NotTakenLabelText;
        public IObservable<string> SnapshotCreationPage_TakeButtonText => _lingua_SnapshotCreationPage_TakeButtonText;
        public IObservable<string> SnapshotCreationPage_CreateButtonText => _lingua_SnapshotCreationPage_CreateButtonText;
        /// <summary>
        /// Prefix and suffix are two distinct observables. Nothing here joins them, so whatever
        /// appears between them is supplied by the subscriber.
        /// </summary>
        public IObservable<string> SnapshotCreationPage_CommittingPrefixText => _lingua_SnapshotCreationPage_CommittingPrefixText;
        public IObservable<string> SnapshotCreationPage_CommittingSuffixText => _lingua_SnapshotCreationPage_CommittingSuffixText;
        public IObservable<string> SnapshotCreationPage_LabelPlaceholder => _lingua_SnapshotCreationPage_LabelPlaceholder;
        public IObservable<string> SnapshotCreationPage_RemarkPlaceholder => _lingua_SnapshotCreationPage_RemarkPlaceholder;
        public IObservable<string> SnapshotCreationPage_TakeDangerNotificationTitle => _lingua_SnapshotCreationPage_TakeDangerNotificationTitle;
        public IObservable<string> SnapshotCreationPage_CreateDangerNotificationTitle => _lingua_SnapshotCreationPage_CreateDangerNotificationTitle;
        public IObservable<string> SnapshotCreationPage_CreateSuccessNotificationTitle => _lingua_SnapshotCreationPage_CreateSuccessNotificationTitle;
        public IObservable<string> SnapshotCreationPage_CreateSuccessNotificationMessage => _lingua_SnapshotCreationPage_CreateSuccessNotificationMessage;
        /// <summary>
        /// There are four AssetKind keys. They are plain display texts keyed by name. Nothing in
        /// this class maps an asset kind value to one of them.
        /// </summary>
        public IObservable<string> AssetKind_Texture => _lingua_AssetKind_Texture;
        public IObservable<string> AssetKind_Library => _lingua_AssetKind_Library;
        public IObservable<string> AssetKind_Version => _lingua_AssetKind_Version;
        public IObservable<string> AssetKind_Asset => _lingua_AssetKind_Asset;
        /// <summary>
        /// There are five recipe exporter dialog keys: title, prompt, an item count label, a path
        /// label and a path bar placeholder.
        /// </summary>
        public IObservable<string> RecipeExporterDialog_Title => _lingua_RecipeExporterDialog_Title;
        public IObservable<string> RecipeExporterDialog_Prompt => _lingua_RecipeExporterDialog_Prompt;
        public IObservable<string> RecipeExporterDialog_ItemCountLabelText => _lingua_RecipeExporterDialog_ItemCountLabelText;
        public IObservable<string> RecipeExporterDialog_PathLabelText => _lingua_RecipeExporterDialog_PathLabelText;
        public IObservable<string> RecipeExporterDialog_PathBarPlaceholder => _lingua_RecipeExporterDialog_PathBarPlaceholder;
        /// <summary>
        /// There are fourteen recipes page keys, running to the end of the class: title, new and
        /// import buttons, the empty state, an item count suffix, four menu texts, a new dialog
        /// title and the delete messages.
        /// </summary>
        public IObservable<string> RecipesPage_Title => _lingua_RecipesPage_Title;
        public IObservable<string> RecipesPage_NewButtonText => _lingua_RecipesPage_NewButtonText;
        public IObservable<string> RecipesPage_ImportButtonText => _lingua_RecipesPage_ImportButtonText;
        public IObservable<string> RecipesPage_EmptyTitleText => _lingua_RecipesPage_EmptyTitleText;
        public IObservable<string> RecipesPage_EmptySubtitleText => _lingua_RecipesPage_EmptySubtitleText;
        public IObservable<string> RecipesPage_ItemCountSuffix => _lingua_RecipesPage_ItemCountSuffix;
        public IObservable<string> RecipesPage_OpenMenuText => _lingua_RecipesPage_OpenMenuText;
        public IObservable<string> RecipesPage_EditMenuText => _lingua_RecipesPage_EditMenuText;
        public IObservable<string> RecipesPage_ExportMenuText => _lingua_RecipesPage_ExportMenuText;
        public IObservable<string> RecipesPage_DeleteMenuText => _lingua_RecipesPage_DeleteMenuText;
        public IObservable<string> RecipesPage_NewDialogTitle => _lingua_RecipesPage_NewDialogTitle;
        /// <summary>
        /// The message and title for a delete blocked by references are separate keys from the
        /// delete confirmation message below. A subscriber picks between the two paths; this class
        /// holds no rule that decides which one applies.
        /// </summary>
        public IObservable<string> RecipesPage_DeleteBlockedByReferencesWarningNotificationMessage => _lingua_RecipesPage_DeleteBlockedByReferencesWarningNotificationMessage;
        public IObservable<string> RecipesPage_DeleteBlockedByReferencesWarningNotificationTitle => _lingua_RecipesPage_DeleteBlockedByReferencesWarningNotificationTitle;
        public IObservable<string> RecipesPage_DeleteConfirmationMessage => _lingua_RecipesPage_DeleteConfirmationMessage;
    }
}
