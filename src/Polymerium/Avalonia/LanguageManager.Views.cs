#pragma warning disable CS8618, CS0169

using Irihi.Lingua;
using System;

namespace Polymerium.Avalonia
{
	public partial class LanguageManager : ILinguaManager
	{
		/// <summary>
		/// The seven AccountEntryModal_ keys start here and run through UuidLabelText. The getter
		/// reads one field and returns it, so it costs no more than a field access and can be read
		/// as often as needed. The observable that comes back is whatever the field holds at the
		/// moment of the read. A caller that stores it keeps that object even if the field is later
		/// given a new value. The caller must read the property again to pick up the new one.
		/// </summary>
		public IObservable<string> AccountEntryModal_LastUsedLabelText { get { return _lingua_AccountEntryModal_LastUsedLabelText; } }
		public IObservable<string> AccountEntryModal_EnrolledLabelText { get { return _lingua_AccountEntryModal_EnrolledLabelText; } }
		/// <summary>
		/// OfflinePrompt, TrialPrompt and MicrosoftPrompt are three separate properties, each
		/// returning its own field. A consumer that shows one of the three subscribes only to the
		/// matching property. To add a fourth prompt, add a fourth property that follows the same
		/// naming pattern.
		/// </summary>
		public IObservable<string> AccountEntryModal_OfflinePrompt { get { return _lingua_AccountEntryModal_OfflinePrompt; } }
		public IObservable<string> AccountEntryModal_TrialPrompt { get { return _lingua_AccountEntryModal_TrialPrompt; } }
		public IObservable<string> AccountEntryModal_MicrosoftPrompt { get { return _lingua_AccountEntryModal_MicrosoftPrompt; } }
		/// <summary>
		/// Adding or renaming a key changes two names together: the public property and the
		/// _lingua_-prefixed field it returns. If the field with the matching name does not exist,
		/// the getter does not compile. Renaming only the property changes the member name that
		/// every caller uses.
		/// </summary>
		public IObservable<string> AccountEntryModal_AuthlibServerUrlLabel { get { return _lingua_AccountEntryModal_AuthlibServerUrlLabel; } }
		public IObservable<string> AccountEntryModal_UuidLabelText { get { return _lingua_AccountEntryModal_UuidLabelText; } }
		/// <summary>
		/// Twenty-one ExhibitPackageModal_ keys run from here through EmptyListLabelText. They are
		/// split by suffix: Text for labels and buttons, Placeholder for empty input boxes, ToolTip
		/// for hover texts, and Prompt for longer messages. The getter does not depend on these
		/// suffixes. They matter only to whoever picks which key to bind.
		/// </summary>
		public IObservable<string> ExhibitPackageModal_FilterLabelText { get { return _lingua_ExhibitPackageModal_FilterLabelText; } }
		public IObservable<string> ExhibitPackageModal_VersionBoxPlaceholder { get { return _lingua_ExhibitPackageModal_VersionBoxPlaceholder; } }
		public IObservable<string> ExhibitPackageModal_VersionLabelText { get { return _lingua_ExhibitPackageModal_VersionLabelText; } }
		public IObservable<string> ExhibitPackageModal_AddButtonText { get { return _lingua_ExhibitPackageModal_AddButtonText; } }
		public IObservable<string> ExhibitPackageModal_InstalledVersionTagText { get { return _lingua_ExhibitPackageModal_InstalledVersionTagText; } }
		public IObservable<string> ExhibitPackageModal_UnspecifiedVersionTagText { get { return _lingua_ExhibitPackageModal_UnspecifiedVersionTagText; } }
		public IObservable<string> ExhibitPackageModal_ModifyButtonText { get { return _lingua_ExhibitPackageModal_ModifyButtonText; } }
		public IObservable<string> ExhibitPackageModal_LockedVersionLabelText { get { return _lingua_ExhibitPackageModal_LockedVersionLabelText; } }
		public IObservable<string> ExhibitPackageModal_AddingVersionTagText { get { return _lingua_ExhibitPackageModal_AddingVersionTagText; } }
		public IObservable<string> ExhibitPackageModal_ModifyingTagText { get { return _lingua_ExhibitPackageModal_ModifyingTagText; } }
		public IObservable<string> ExhibitPackageModal_RemovingTagText { get { return _lingua_ExhibitPackageModal_RemovingTagText; } }
		public IObservable<string> ExhibitPackageModal_RestoreButtonText { get { return _lingua_ExhibitPackageModal_RestoreButtonText; } }
		public IObservable<string> ExhibitPackageModal_AboutTabText { get { return _lingua_ExhibitPackageModal_AboutTabText; } }
		public IObservable<string> ExhibitPackageModal_DependenciesTabText { get { return _lingua_ExhibitPackageModal_DependenciesTabText; } }
		public IObservable<string> ExhibitPackageModal_DependenciesTabPrompt { get { return _lingua_ExhibitPackageModal_DependenciesTabPrompt; } }
		/// <summary>
		/// MissingDependenciesPrefixText and MissingDependenciesSuffixText are two separate
		/// observables. A consumer that builds one sentence around a value placed between them must
		/// subscribe to both. It must combine the latest value of each, because either one can
		/// produce a value on its own.
		/// </summary>
		public IObservable<string> ExhibitPackageModal_MissingDependenciesPrefixText { get { return _lingua_ExhibitPackageModal_MissingDependenciesPrefixText; } }
		public IObservable<string> ExhibitPackageModal_MissingDependenciesSuffixText { get { return _lingua_ExhibitPackageModal_MissingDependenciesSuffixText; } }
		public IObservable<string> ExhibitPackageModal_DetailPanelToggleToolTip { get { return _lingua_ExhibitPackageModal_DetailPanelToggleToolTip; } }
		public IObservable<string> ExhibitPackageModal_ChangelogsTabText { get { return _lingua_ExhibitPackageModal_ChangelogsTabText; } }
		public IObservable<string> ExhibitPackageModal_ChangelogsTabPrompt { get { return _lingua_ExhibitPackageModal_ChangelogsTabPrompt; } }
		public IObservable<string> ExhibitPackageModal_EmptyListLabelText { get { return _lingua_ExhibitPackageModal_EmptyListLabelText; } }
		/// <summary>
		/// Eight ExhibitProjectModal_ keys run from here through VersionsLabelText. Several of
		/// their names repeat names under ExhibitPackageModal_, such as AddButtonText,
		/// RemovingTagText and AboutTabText. Each one is still a separate property backed by its
		/// own field. Changing one does not change its twin under the other prefix.
		/// </summary>
		public IObservable<string> ExhibitProjectModal_AddButtonText { get { return _lingua_ExhibitProjectModal_AddButtonText; } }
		public IObservable<string> ExhibitProjectModal_InRecipeTagText { get { return _lingua_ExhibitProjectModal_InRecipeTagText; } }
		public IObservable<string> ExhibitProjectModal_AddingTagText { get { return _lingua_ExhibitProjectModal_AddingTagText; } }
		public IObservable<string> ExhibitProjectModal_RemovingTagText { get { return _lingua_ExhibitProjectModal_RemovingTagText; } }
		public IObservable<string> ExhibitProjectModal_AboutTabText { get { return _lingua_ExhibitProjectModal_AboutTabText; } }
		public IObservable<string> ExhibitProjectModal_CompatibilityTabText { get { return _lingua_ExhibitProjectModal_CompatibilityTabText; } }
		public IObservable<string> ExhibitProjectModal_LoadersLabelText { get { return _lingua_ExhibitProjectModal_LoadersLabelText; } }
		public IObservable<string> ExhibitProjectModal_VersionsLabelText { get { return _lingua_ExhibitProjectModal_VersionsLabelText; } }
		/// <summary>
		/// Eight InstancePackageModal_ keys start here. The list is not sorted by view, and this
		/// prefix appears again at UpdateHeldLabelText/SkippedVersionLabelText and at
		/// DependenciesTabText/BasicsTabText further down. To find every key of one view, search
		/// for the prefix instead of reading one block.
		/// </summary>
		public IObservable<string> InstancePackageModal_VersionsTabText { get { return _lingua_InstancePackageModal_VersionsTabText; } }
		public IObservable<string> InstancePackageModal_VersionBoxUnspecificTitle { get { return _lingua_InstancePackageModal_VersionBoxUnspecificTitle; } }
		public IObservable<string> InstancePackageModal_VersionBoxUnspecificSubtitle { get { return _lingua_InstancePackageModal_VersionBoxUnspecificSubtitle; } }
		public IObservable<string> InstancePackageModal_VersionBoxLabelText { get { return _lingua_InstancePackageModal_VersionBoxLabelText; } }
		public IObservable<string> InstancePackageModal_LockedVersionLabelText { get { return _lingua_InstancePackageModal_LockedVersionLabelText; } }
		public IObservable<string> InstancePackageModal_FilterLabelText { get { return _lingua_InstancePackageModal_FilterLabelText; } }
		public IObservable<string> InstancePackageModal_TagsTabText { get { return _lingua_InstancePackageModal_TagsTabText; } }
		public IObservable<string> InstancePackageModal_AddTagButtonText { get { return _lingua_InstancePackageModal_AddTagButtonText; } }
		/// <summary>
		/// DangerConfirmDialog_ has two keys, one for the prompt and one for the input placeholder.
		/// The three Dialog_ keys after them carry no view name. They form the one set of button
		/// texts here that is not tied to a single view.
		/// </summary>
		public IObservable<string> DangerConfirmDialog_PromptText { get { return _lingua_DangerConfirmDialog_PromptText; } }
		public IObservable<string> DangerConfirmDialog_InputPlaceholderText { get { return _lingua_DangerConfirmDialog_InputPlaceholderText; } }
		/// <summary>
		/// Dialog_ConfirmButtonText, CancelButtonText and DismissButtonText are each backed by one
		/// field. Every consumer that binds to one of them reads the same field, whatever dialog
		/// shows it.
		/// </summary>
		public IObservable<string> Dialog_ConfirmButtonText { get { return _lingua_Dialog_ConfirmButtonText; } }
		public IObservable<string> Dialog_CancelButtonText { get { return _lingua_Dialog_CancelButtonText; } }
		public IObservable<string> Dialog_DismissButtonText { get { return _lingua_Dialog_DismissButtonText; } }
		/// <summary>
		/// Eleven ExhibitModpackToast_ keys run from here through UpdatedLabelText. Within this
		/// block, names ending in ToolTip, Title and LabelText mark hover texts, section headings
		/// and field labels, following the suffix pattern used throughout the file.
		/// </summary>
		public IObservable<string> ExhibitModpackToast_InstallButtonText { get { return _lingua_ExhibitModpackToast_InstallButtonText; } }
		public IObservable<string> ExhibitModpackToast_FavoriteToolTip { get { return _lingua_ExhibitModpackToast_FavoriteToolTip; } }
		public IObservable<string> ExhibitModpackToast_OpenProjectToolTip { get { return _lingua_ExhibitModpackToast_OpenProjectToolTip; } }
		public IObservable<string> ExhibitModpackToast_DismissToolTip { get { return _lingua_ExhibitModpackToast_DismissToolTip; } }
		public IObservable<string> ExhibitModpackToast_AboutTitle { get { return _lingua_ExhibitModpackToast_AboutTitle; } }
		public IObservable<string> ExhibitModpackToast_VersionTitle { get { return _lingua_ExhibitModpackToast_VersionTitle; } }
		public IObservable<string> ExhibitModpackToast_DetailsTitle { get { return _lingua_ExhibitModpackToast_DetailsTitle; } }
		public IObservable<string> ExhibitModpackToast_RepositoryLabelText { get { return _lingua_ExhibitModpackToast_RepositoryLabelText; } }
		public IObservable<string> ExhibitModpackToast_AuthorLabelText { get { return _lingua_ExhibitModpackToast_AuthorLabelText; } }
		public IObservable<string> ExhibitModpackToast_DownloadsLabelText { get { return _lingua_ExhibitModpackToast_DownloadsLabelText; } }
		public IObservable<string> ExhibitModpackToast_UpdatedLabelText { get { return _lingua_ExhibitModpackToast_UpdatedLabelText; } }
		/// <summary>
		/// The two JavaHomeContainer_ keys must be referenced exactly as spelled. The title key is
		/// JavaHomeContainer_ReqeustJavaTitle, backed by
		/// _lingua_JavaHomeContainer_ReqeustJavaTitle. Its prompt is
		/// JavaHomeContainer_RequestJavaPrompt. A caller that writes the title name the way the
		/// prompt is spelled refers to a member that is not declared here.
		/// </summary>
		public IObservable<string> JavaHomeContainer_ReqeustJavaTitle { get { return _lingua_JavaHomeContainer_ReqeustJavaTitle; } }
		public IObservable<string> JavaHomeContainer_RequestJavaPrompt { get { return _lingua_JavaHomeContainer_RequestJavaPrompt; } }
		/// <summary>
		/// Four NewInstancePage_ keys start here. The first two form a Title/Prompt pair for a file
		/// request. The last two are titles only. For those two, no Message key with the same stem
		/// is declared here.
		/// </summary>
		public IObservable<string> NewInstancePage_RequestFileTitle { get { return _lingua_NewInstancePage_RequestFileTitle; } }
		public IObservable<string> NewInstancePage_RequestFilePrompt { get { return _lingua_NewInstancePage_RequestFilePrompt; } }
		public IObservable<string> NewInstancePage_ImportDangerNotificationTitle { get { return _lingua_NewInstancePage_ImportDangerNotificationTitle; } }
		public IObservable<string> NewInstancePage_IconSavingDangerNotificationTitle { get { return _lingua_NewInstancePage_IconSavingDangerNotificationTitle; } }
		/// <summary>
		/// AccountsPage_ has a Title and a Message for one notification. The five InstanceHomePage_
		/// keys after it cover three notification stems. Only the AccountNotFound stem adds a third
		/// key, SelectActionText, next to its Title and Message.
		/// </summary>
		public IObservable<string> AccountsPage_AccountAddingDangerNotificationTitle { get { return _lingua_AccountsPage_AccountAddingDangerNotificationTitle; } }
		public IObservable<string> AccountsPage_AccountAddingDangerNotificationMessage { get { return _lingua_AccountsPage_AccountAddingDangerNotificationMessage; } }
		public IObservable<string> InstanceHomePage_AccountAuthenticationDangerNotificationTitle { get { return _lingua_InstanceHomePage_AccountAuthenticationDangerNotificationTitle; } }
		public IObservable<string> InstanceHomePage_DeployDangerNotificationTitle { get { return _lingua_InstanceHomePage_DeployDangerNotificationTitle; } }
		public IObservable<string> InstanceHomePage_AccountNotFoundDangerNotificationTitle { get { return _lingua_InstanceHomePage_AccountNotFoundDangerNotificationTitle; } }
		public IObservable<string> InstanceHomePage_AccountNotFoundDangerNotificationMessage { get { return _lingua_InstanceHomePage_AccountNotFoundDangerNotificationMessage; } }
		public IObservable<string> InstanceHomePage_AccountNotFoundDangerNotificationSelectActionText { get { return _lingua_InstanceHomePage_AccountNotFoundDangerNotificationSelectActionText; } }
		/// <summary>
		/// Ten InstancePropertiesPage_ keys run from here through RequestNamePrompt. The same
		/// prefix appears again at ThumbnailLabelText through CheckIntegrityLabelText. Keys here
		/// come in Request…Title/Request…Prompt pairs and DangerNotification Title/Message pairs. A
		/// pair is two separate observables, not one value made of two parts.
		/// </summary>
		public IObservable<string> InstancePropertiesPage_ThumbnailSavingDangerNotificationTitle { get { return _lingua_InstancePropertiesPage_ThumbnailSavingDangerNotificationTitle; } }
		public IObservable<string> InstancePropertiesPage_RequestJavaTitle { get { return _lingua_InstancePropertiesPage_RequestJavaTitle; } }
		public IObservable<string> InstancePropertiesPage_RequestJavaPrompt { get { return _lingua_InstancePropertiesPage_RequestJavaPrompt; } }
		public IObservable<string> InstancePropertiesPage_UnlockingSuccessNotificationMessage { get { return _lingua_InstancePropertiesPage_UnlockingSuccessNotificationMessage; } }
		public IObservable<string> InstancePropertiesPage_RequestThumbnailTitle { get { return _lingua_InstancePropertiesPage_RequestThumbnailTitle; } }
		public IObservable<string> InstancePropertiesPage_RequestThumbnailPrompt { get { return _lingua_InstancePropertiesPage_RequestThumbnailPrompt; } }
		public IObservable<string> InstancePropertiesPage_ThumbnailSettingDangerNotificationTitle { get { return _lingua_InstancePropertiesPage_ThumbnailSettingDangerNotificationTitle; } }
		public IObservable<string> InstancePropertiesPage_ThumbnailSettingDangerNotificationMessage { get { return _lingua_InstancePropertiesPage_ThumbnailSettingDangerNotificationMessage; } }
		public IObservable<string> InstancePropertiesPage_RequestNameTitle { get { return _lingua_InstancePropertiesPage_RequestNameTitle; } }
		public IObservable<string> InstancePropertiesPage_RequestNamePrompt { get { return _lingua_InstancePropertiesPage_RequestNamePrompt; } }
		/// <summary>
		/// Five PackageBulkUpdateReviewModal_ keys start here. ApplyFailedTitle and ApplyFailedText
		/// are a separate title and body. ChangelogTabText and ChangelogUnavailableText are a tab
		/// header and the text shown in its place.
		/// </summary>
		public IObservable<string> PackageBulkUpdateReviewModal_ApplyButtonText { get { return _lingua_PackageBulkUpdateReviewModal_ApplyButtonText; } }
		public IObservable<string> PackageBulkUpdateReviewModal_ApplyFailedTitle { get { return _lingua_PackageBulkUpdateReviewModal_ApplyFailedTitle; } }
		public IObservable<string> PackageBulkUpdateReviewModal_ApplyFailedText { get { return _lingua_PackageBulkUpdateReviewModal_ApplyFailedText; } }
		public IObservable<string> PackageBulkUpdateReviewModal_ChangelogTabText { get { return _lingua_PackageBulkUpdateReviewModal_ChangelogTabText; } }
		public IObservable<string> PackageBulkUpdateReviewModal_ChangelogUnavailableText { get { return _lingua_PackageBulkUpdateReviewModal_ChangelogUnavailableText; } }
		/// <summary>
		/// PackageBulkUpdateDecision_ has one key per suffix: Update, NotThisTime, SkipVersion and
		/// Hold. These are plain properties, not a mapping from any enum. Any code that turns a
		/// decision value into text must pick the matching property itself.
		/// </summary>
		public IObservable<string> PackageBulkUpdateDecision_Update { get { return _lingua_PackageBulkUpdateDecision_Update; } }
		public IObservable<string> PackageBulkUpdateDecision_NotThisTime { get { return _lingua_PackageBulkUpdateDecision_NotThisTime; } }
		public IObservable<string> PackageBulkUpdateDecision_SkipVersion { get { return _lingua_PackageBulkUpdateDecision_SkipVersion; } }
		public IObservable<string> PackageBulkUpdateDecision_Hold { get { return _lingua_PackageBulkUpdateDecision_Hold; } }
		/// <summary>
		/// Two more InstancePackageModal_ keys start here, UpdateHeldLabelText and
		/// SkippedVersionLabelText. They sit next to the PackageBulkUpdateDecision_ keys, not in
		/// the block where that prefix first appears. InstanceSetupPage_DependencyGraphMenuText
		/// follows them, also apart from its main block.
		/// </summary>
		public IObservable<string> InstancePackageModal_UpdateHeldLabelText { get { return _lingua_InstancePackageModal_UpdateHeldLabelText; } }
		public IObservable<string> InstancePackageModal_SkippedVersionLabelText { get { return _lingua_InstancePackageModal_SkippedVersionLabelText; } }
		public IObservable<string> InstanceSetupPage_DependencyGraphMenuText { get { return _lingua_InstanceSetupPage_DependencyGraphMenuText; } }
		/// <summary>
		/// The Enum_ keys On, Off, Vanilla and Unknown start here. Day, Week and Month appear at
		/// the very end of the list. Like every other property in this file, none of them takes a
		/// value as input. Each returns one fixed observable, chosen by which property is read.
		/// </summary>
		public IObservable<string> Enum_On { get { return _lingua_Enum_On; } }
		public IObservable<string> Enum_Off { get { return _lingua_Enum_Off; } }
		public IObservable<string> Enum_Vanilla { get { return _lingua_Enum_Vanilla; } }
		public IObservable<string> Enum_Unknown { get { return _lingua_Enum_Unknown; } }
		/// <summary>
		/// MainWindow_ keys run from here to MainWindow_InstanceLaunchingDangerNotificationTitle.
		/// LandingPage_InstanceLaunchingDangerNotificationTitle sits between them, and two more
		/// MainWindow_ success messages follow it. A third MainWindow_ block of menu keys appears
		/// near the end. Keys with the same stem but different Danger/Success parts, such as
		/// InstanceInstalling, are separate properties.
		/// </summary>
		public IObservable<string> MainWindow_InstanceInstallingDangerNotificationTitle { get { return _lingua_MainWindow_InstanceInstallingDangerNotificationTitle; } }
		public IObservable<string> MainWindow_InstanceInstallingSuccessNotificationMessage { get { return _lingua_MainWindow_InstanceInstallingSuccessNotificationMessage; } }
		public IObservable<string> MainWindow_InstanceInstallingSuccessNotificationOpenText { get { return _lingua_MainWindow_InstanceInstallingSuccessNotificationOpenText; } }
		public IObservable<string> MainWindow_InstanceUpdatingDangerNotificationTitle { get { return _lingua_MainWindow_InstanceUpdatingDangerNotificationTitle; } }
		public IObservable<string> MainWindow_InstanceUpdatingSuccessNotificationMessage { get { return _lingua_MainWindow_InstanceUpdatingSuccessNotificationMessage; } }
		public IObservable<string> MainWindow_InstanceUpdatingSuccessNotificationOpenText { get { return _lingua_MainWindow_InstanceUpdatingSuccessNotificationOpenText; } }
		public IObservable<string> MainWindow_InstanceDeployingDangerNotificationTitle { get { return _lingua_MainWindow_InstanceDeployingDangerNotificationTitle; } }
		/// <summary>
		/// The BuildArtifactConflict key pair is a Message and a ResetActionText.
		/// JavaRuntimeNotFound just below adds a DownloadText to its Title and Message. A
		/// notification made from these keys needs one subscription per key it shows.
		/// </summary>
		public IObservable<string> MainWindow_InstanceDeployingBuildArtifactConflictDangerNotificationMessage { get { return _lingua_MainWindow_InstanceDeployingBuildArtifactConflictDangerNotificationMessage; } }
		public IObservable<string> MainWindow_InstanceDeployingBuildArtifactConflictResetActionText { get { return _lingua_MainWindow_InstanceDeployingBuildArtifactConflictResetActionText; } }
		public IObservable<string> MainWindow_JavaRuntimeNotFoundDangerNotificationTitle { get { return _lingua_MainWindow_JavaRuntimeNotFoundDangerNotificationTitle; } }
		public IObservable<string> MainWindow_JavaRuntimeNotFoundDangerNotificationMessage { get { return _lingua_MainWindow_JavaRuntimeNotFoundDangerNotificationMessage; } }
		public IObservable<string> MainWindow_JavaRuntimeNotFoundDangerNotificationDownloadText { get { return _lingua_MainWindow_JavaRuntimeNotFoundDangerNotificationDownloadText; } }
		public IObservable<string> MainWindow_JavaRuntimeDownloadDangerNotificationTitle { get { return _lingua_MainWindow_JavaRuntimeDownloadDangerNotificationTitle; } }
		public IObservable<string> MainWindow_InstanceLaunchingDangerNotificationTitle { get { return _lingua_MainWindow_InstanceLaunchingDangerNotificationTitle; } }
		public IObservable<string> LandingPage_InstanceLaunchingDangerNotificationTitle { get { return _lingua_LandingPage_InstanceLaunchingDangerNotificationTitle; } }
		public IObservable<string> MainWindow_InstanceDeployingSuccessNotificationMessage { get { return _lingua_MainWindow_InstanceDeployingSuccessNotificationMessage; } }
		public IObservable<string> MainWindow_InstanceLaunchingSuccessNotificationMessage { get { return _lingua_MainWindow_InstanceLaunchingSuccessNotificationMessage; } }
		/// <summary>
		/// The three LaunchMode_ keys are Managed, Debug and FireAndForget.
		/// SettingsPage_TitleBarVisibilityLabelText follows. Its only other SettingsPage_ key,
		/// AccentColorLabelText, is further down.
		/// </summary>
		public IObservable<string> LaunchMode_Managed { get { return _lingua_LaunchMode_Managed; } }
		public IObservable<string> LaunchMode_Debug { get { return _lingua_LaunchMode_Debug; } }
		public IObservable<string> LaunchMode_FireAndForget { get { return _lingua_LaunchMode_FireAndForget; } }
		public IObservable<string> SettingsPage_TitleBarVisibilityLabelText { get { return _lingua_SettingsPage_TitleBarVisibilityLabelText; } }
		/// <summary>
		/// Eight DeployStage_ keys run from LoadLock through SolidifyManifest. A ninth,
		/// DeployStage_EnsureRuntime, sits further down. Their order in this list sets nothing,
		/// since each is read on its own by name.
		/// </summary>
		public IObservable<string> DeployStage_LoadLock { get { return _lingua_DeployStage_LoadLock; } }
		public IObservable<string> DeployStage_InstallVanilla { get { return _lingua_DeployStage_InstallVanilla; } }
		public IObservable<string> DeployStage_ProcessLoader { get { return _lingua_DeployStage_ProcessLoader; } }
		public IObservable<string> DeployStage_SyncPackages { get { return _lingua_DeployStage_SyncPackages; } }
		public IObservable<string> DeployStage_FlattenPackages { get { return _lingua_DeployStage_FlattenPackages; } }
		public IObservable<string> DeployStage_PersistLock { get { return _lingua_DeployStage_PersistLock; } }
		public IObservable<string> DeployStage_GenerateManifest { get { return _lingua_DeployStage_GenerateManifest; } }
		public IObservable<string> DeployStage_SolidifyManifest { get { return _lingua_DeployStage_SolidifyManifest; } }
		/// <summary>
		/// InstanceSetupPage_ keys run from here through InstallVersionNotificationMessage,
		/// twenty-five in a row. Two more appear elsewhere: DependencyGraphMenuText above and
		/// StatusFilterText below. The PackageBulkUpdating stem has a Progressing pair and a
		/// Progressed pair. The Progressed pair adds SuppressedText and ReviewText.
		/// </summary>
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressingNotificationTitle { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressingNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressingNotificationMessage { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressingNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressedNotificationTitle { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressedNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressedNotificationMessage { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressedNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressedNotificationSuppressedText { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressedNotificationSuppressedText; } }
		public IObservable<string> InstanceSetupPage_PackageBulkUpdatingProgressedNotificationReviewText { get { return _lingua_InstanceSetupPage_PackageBulkUpdatingProgressedNotificationReviewText; } }
		public IObservable<string> InstanceSetupPage_ParsePrefDangerNotificationTitle { get { return _lingua_InstanceSetupPage_ParsePrefDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_LoadProjectInformationDangerNotificationTitle { get { return _lingua_InstanceSetupPage_LoadProjectInformationDangerNotificationTitle; } }
		/// <summary>
		/// Within each ImportList, ApplyRecipe and ExportList stem, the Title and Message keys are
		/// not always declared in the same order. Some stems list Message first, for example
		/// ImportListSuccess and ExportListSuccess. Because every key is read by name, this order
		/// changes nothing.
		/// </summary>
		public IObservable<string> InstanceSetupPage_ImportListNoPackagesWarningNotificationMessage { get { return _lingua_InstanceSetupPage_ImportListNoPackagesWarningNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ImportListWarningNotificationTitle { get { return _lingua_InstanceSetupPage_ImportListWarningNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ImportListSuccessNotificationMessage { get { return _lingua_InstanceSetupPage_ImportListSuccessNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ImportListSuccessNotificationTitle { get { return _lingua_InstanceSetupPage_ImportListSuccessNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ImportListDangerNotificationTitle { get { return _lingua_InstanceSetupPage_ImportListDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ApplyRecipeEmptyWarningNotificationMessage { get { return _lingua_InstanceSetupPage_ApplyRecipeEmptyWarningNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ApplyRecipeSuccessNotificationTitle { get { return _lingua_InstanceSetupPage_ApplyRecipeSuccessNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ApplyRecipeSuccessNotificationMessage { get { return _lingua_InstanceSetupPage_ApplyRecipeSuccessNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ApplyRecipeDangerNotificationTitle { get { return _lingua_InstanceSetupPage_ApplyRecipeDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_FetchingInformationDangerNotificationTitle { get { return _lingua_InstanceSetupPage_FetchingInformationDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ExportListSuccessNotificationMessage { get { return _lingua_InstanceSetupPage_ExportListSuccessNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ExportListSuccessNotificationTitle { get { return _lingua_InstanceSetupPage_ExportListSuccessNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_ExportListDangerNotificationMessage { get { return _lingua_InstanceSetupPage_ExportListDangerNotificationMessage; } }
		public IObservable<string> InstanceSetupPage_ExportListDangerNotificationTitle { get { return _lingua_InstanceSetupPage_ExportListDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_CheckUpdateDangerNotificationTitle { get { return _lingua_InstanceSetupPage_CheckUpdateDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_UpdateDangerNotificationTitle { get { return _lingua_InstanceSetupPage_UpdateDangerNotificationTitle; } }
		public IObservable<string> InstanceSetupPage_InstallVersionNotificationMessage { get { return _lingua_InstanceSetupPage_InstallVersionNotificationMessage; } }
		/// <summary>
		/// MarketplaceModpacksPage_ has two keys, one installing message and one loading danger
		/// title. ResourceKind_World is the only ResourceKind_ key declared in this list.
		/// </summary>
		public IObservable<string> MarketplaceModpacksPage_ModpackInstallingNotificationMessage { get { return _lingua_MarketplaceModpacksPage_ModpackInstallingNotificationMessage; } }
		public IObservable<string> MarketplaceModpacksPage_ModpackLoadingDangerNotificationTitle { get { return _lingua_MarketplaceModpacksPage_ModpackLoadingDangerNotificationTitle; } }
		public IObservable<string> ResourceKind_World { get { return _lingua_ResourceKind_World; } }
		public IObservable<string> InstanceSetupPage_StatusFilterText { get { return _lingua_InstanceSetupPage_StatusFilterText; } }
		/// <summary>
		/// Five more InstancePropertiesPage_ keys start here, through CheckIntegrityLabelText. Four
		/// InstancePackageDependencyButton_ and InstancePackageDependencyModal_ keys follow. After
		/// them come the last two InstancePackageModal_ keys, DependenciesTabText and
		/// BasicsTabText.
		/// </summary>
		public IObservable<string> InstancePropertiesPage_ThumbnailLabelText { get { return _lingua_InstancePropertiesPage_ThumbnailLabelText; } }
		public IObservable<string> InstancePropertiesPage_DebugTitle { get { return _lingua_InstancePropertiesPage_DebugTitle; } }
		public IObservable<string> InstancePropertiesPage_CheckIntegrityButtonText { get { return _lingua_InstancePropertiesPage_CheckIntegrityButtonText; } }
		public IObservable<string> InstancePropertiesPage_DebugSubtitle { get { return _lingua_InstancePropertiesPage_DebugSubtitle; } }
		public IObservable<string> InstancePropertiesPage_CheckIntegrityLabelText { get { return _lingua_InstancePropertiesPage_CheckIntegrityLabelText; } }
		public IObservable<string> InstancePackageDependencyButton_RequiredTagText { get { return _lingua_InstancePackageDependencyButton_RequiredTagText; } }
		public IObservable<string> InstancePackageDependencyButton_RefCountTagText { get { return _lingua_InstancePackageDependencyButton_RefCountTagText; } }
		public IObservable<string> InstancePackageDependencyModal_AutoVersionTitle { get { return _lingua_InstancePackageDependencyModal_AutoVersionTitle; } }
		public IObservable<string> InstancePackageDependencyModal_AutoVersionSubtitle { get { return _lingua_InstancePackageDependencyModal_AutoVersionSubtitle; } }
		public IObservable<string> InstancePackageModal_DependenciesTabText { get { return _lingua_InstancePackageModal_DependenciesTabText; } }
		public IObservable<string> InstancePackageModal_BasicsTabText { get { return _lingua_InstancePackageModal_BasicsTabText; } }
		public IObservable<string> SettingsPage_AccentColorLabelText { get { return _lingua_SettingsPage_AccentColorLabelText; } }
		public IObservable<string> DeployStage_EnsureRuntime { get { return _lingua_DeployStage_EnsureRuntime; } }
		/// <summary>
		/// Seven MainWindow_ menu keys run from PlayMenuText through UnpinMenuText. PinMenuText and
		/// UnpinMenuText are separate properties. A menu item that switches between pinning and
		/// unpinning must choose which one to subscribe to.
		/// </summary>
		public IObservable<string> MainWindow_PlayMenuText { get { return _lingua_MainWindow_PlayMenuText; } }
		public IObservable<string> MainWindow_DeployMenuText { get { return _lingua_MainWindow_DeployMenuText; } }
		public IObservable<string> MainWindow_OpenFolderMenuText { get { return _lingua_MainWindow_OpenFolderMenuText; } }
		public IObservable<string> MainWindow_SetupMenuText { get { return _lingua_MainWindow_SetupMenuText; } }
		public IObservable<string> MainWindow_PropertiesMenuText { get { return _lingua_MainWindow_PropertiesMenuText; } }
		public IObservable<string> MainWindow_PinMenuText { get { return _lingua_MainWindow_PinMenuText; } }
		public IObservable<string> MainWindow_UnpinMenuText { get { return _lingua_MainWindow_UnpinMenuText; } }
		/// <summary>
		/// Enum_Day, Enum_Week and Enum_Month close the list. They follow the same rule as every
		/// getter above: each returns its _lingua_-prefixed field and does nothing else.
		/// </summary>
		public IObservable<string> Enum_Day { get { return _lingua_Enum_Day; } }
		public IObservable<string> Enum_Week { get { return _lingua_Enum_Week; } }
		public IObservable<string> Enum_Month { get { return _lingua_Enum_Month; } }
	}
}
