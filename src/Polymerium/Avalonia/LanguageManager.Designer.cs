namespace Polymerium.Avalonia {
    using Irihi.Lingua;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class LanguageManager: ILinguaManager {
        
        public System.IObservable<string> SettingsPage_JavaAdditionalArgumentsPlaceholder {
            get {
                return _lingua_SettingsPage_JavaAdditionalArgumentsPlaceholder;
            }
        }
        
        public System.IObservable<string> SettingsPage_CommandWrapperLabelText {
            get {
                return _lingua_SettingsPage_CommandWrapperLabelText;
            }
        }
        
        public System.IObservable<string> SettingsPage_CommandWrapperPlaceholder {
            get {
                return _lingua_SettingsPage_CommandWrapperPlaceholder;
            }
        }
        
        public System.IObservable<string> SettingsPage_CommandWrapperDescriptionText {
            get {
                return _lingua_SettingsPage_CommandWrapperDescriptionText;
            }
        }
        
        public System.IObservable<string> SettingsPage_WindowInitialSizeLabelText {
            get {
                return _lingua_SettingsPage_WindowInitialSizeLabelText;
            }
        }
        
        public System.IObservable<string> SettingsPage_JavaMaxMemoryUnitText {
            get {
                return _lingua_SettingsPage_JavaMaxMemoryUnitText;
            }
        }
        
        public System.IObservable<string> SettingsPage_WindowHeightLabelText {
            get {
                return _lingua_SettingsPage_WindowHeightLabelText;
            }
        }
        
        public System.IObservable<string> SettingsPage_WindowWidthLabelText {
            get {
                return _lingua_SettingsPage_WindowWidthLabelText;
            }
        }
        
        public System.IObservable<string> SettingsPage_NetworkTitle {
            get {
                return _lingua_SettingsPage_NetworkTitle;
            }
        }
        
        public System.IObservable<string> SettingsPage_NetworkSubtitle {
            get {
                return _lingua_SettingsPage_NetworkSubtitle;
            }
        }
        
        public System.IObservable<string> SettingsPage_ProxyEnabledLabelText {
            get {
                return _lingua_SettingsPage_ProxyEnabledLabelText;
            }
        }
        
        public System.IObservable<string> ProxySettingsDialog_UsernamePlaceholder {
            get {
                return _lingua_ProxySettingsDialog_UsernamePlaceholder;
            }
        }
        
        public System.IObservable<string> SettingsPage_ProxyPasswordPlaceholder {
            get {
                return _lingua_SettingsPage_ProxyPasswordPlaceholder;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_Title {
            get {
                return _lingua_AccountCreationMicrosoft_Title;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_UnavailableLabelText {
            get {
                return _lingua_AccountCreationMicrosoft_UnavailableLabelText;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_RetryButtonText {
            get {
                return _lingua_AccountCreationMicrosoft_RetryButtonText;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_DoneTitle {
            get {
                return _lingua_AccountCreationMicrosoft_DoneTitle;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_DoneSubtitle {
            get {
                return _lingua_AccountCreationMicrosoft_DoneSubtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_OpenLinkButtonText {
            get {
                return _lingua_AccountCreationMicrosoft_OpenLinkButtonText;
            }
        }
        
        public System.IObservable<string> AccountCreationMicrosoft_Prompt {
            get {
                return _lingua_AccountCreationMicrosoft_Prompt;
            }
        }
        
        public System.IObservable<string> AccountCreationOffline_Title {
            get {
                return _lingua_AccountCreationOffline_Title;
            }
        }
        
        public System.IObservable<string> AccountCreationOffline_NameLabelText {
            get {
                return _lingua_AccountCreationOffline_NameLabelText;
            }
        }
        
        public System.IObservable<string> AccountCreationOffline_UuidLabelText {
            get {
                return _lingua_AccountCreationOffline_UuidLabelText;
            }
        }
        
        public System.IObservable<string> AccountCreationOffline_Prompt {
            get {
                return _lingua_AccountCreationOffline_Prompt;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_Title {
            get {
                return _lingua_AccountCreationPortal_Title;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_MicrosoftTitle {
            get {
                return _lingua_AccountCreationPortal_MicrosoftTitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_MicrosoftSubtitle {
            get {
                return _lingua_AccountCreationPortal_MicrosoftSubtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_TrialTitle {
            get {
                return _lingua_AccountCreationPortal_TrialTitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_TrialSubtitle {
            get {
                return _lingua_AccountCreationPortal_TrialSubtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_OfflineTitle {
            get {
                return _lingua_AccountCreationPortal_OfflineTitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_OfflineSubtitle {
            get {
                return _lingua_AccountCreationPortal_OfflineSubtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_AuthlibInjectorTitle {
            get {
                return _lingua_AccountCreationPortal_AuthlibInjectorTitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_AuthlibInjectorSubtitle {
            get {
                return _lingua_AccountCreationPortal_AuthlibInjectorSubtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationPortal_Prompt {
            get {
                return _lingua_AccountCreationPortal_Prompt;
            }
        }
        
        public System.IObservable<string> AccountCreationPreview_Title {
            get {
                return _lingua_AccountCreationPreview_Title;
            }
        }
        
        public System.IObservable<string> AccountCreationPreview_Subtitle {
            get {
                return _lingua_AccountCreationPreview_Subtitle;
            }
        }
        
        public System.IObservable<string> AccountCreationTrial_Title {
            get {
                return _lingua_AccountCreationTrial_Title;
            }
        }
        
        public System.IObservable<string> ExhibitStatePresenter_AddingTagText {
            get {
                return _lingua_ExhibitStatePresenter_AddingTagText;
            }
        }
        
        public System.IObservable<string> ExhibitStatePresenter_EditableTagText {
            get {
                return _lingua_ExhibitStatePresenter_EditableTagText;
            }
        }
        
        public System.IObservable<string> ExhibitStatePresenter_LockedTagText {
            get {
                return _lingua_ExhibitStatePresenter_LockedTagText;
            }
        }
        
        public System.IObservable<string> ExhibitStatePresenter_RemovingTagText {
            get {
                return _lingua_ExhibitStatePresenter_RemovingTagText;
            }
        }
        
        public System.IObservable<string> ExhibitStatePresenter_ModifyingTagText {
            get {
                return _lingua_ExhibitStatePresenter_ModifyingTagText;
            }
        }
        
        public System.IObservable<string> JavaHomeContainer_BrowseButtonText {
            get {
                return _lingua_JavaHomeContainer_BrowseButtonText;
            }
        }
        
        public System.IObservable<string> JavaHomeContainer_DetectButtonText {
            get {
                return _lingua_JavaHomeContainer_DetectButtonText;
            }
        }
        
        public System.IObservable<string> JavaHomeContainer_UnknownLabelText {
            get {
                return _lingua_JavaHomeContainer_UnknownLabelText;
            }
        }
        
        public System.IObservable<string> JavaHomeContainer_Prompt {
            get {
                return _lingua_JavaHomeContainer_Prompt;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_FilterBarPlaceholder {
            get {
                return _lingua_InstanceSetupPage_FilterBarPlaceholder;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_FilterLabelText {
            get {
                return _lingua_InstanceSetupPage_FilterLabelText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_TagFilterText {
            get {
                return _lingua_InstanceSetupPage_TagFilterText;
            }
        }
        
        public System.IObservable<string> ResourceKind_Modpack {
            get {
                return _lingua_ResourceKind_Modpack;
            }
        }
        
        public System.IObservable<string> ResourceKind_Mod {
            get {
                return _lingua_ResourceKind_Mod;
            }
        }
        
        public System.IObservable<string> ResourceKind_ResourcePack {
            get {
                return _lingua_ResourceKind_ResourcePack;
            }
        }
        
        public System.IObservable<string> ResourceKind_ShaderPack {
            get {
                return _lingua_ResourceKind_ShaderPack;
            }
        }
        
        public System.IObservable<string> ResourceKind_DataPack {
            get {
                return _lingua_ResourceKind_DataPack;
            }
        }
        
        public System.IObservable<string> Enum_All {
            get {
                return _lingua_Enum_All;
            }
        }
        
        public System.IObservable<string> Enum_None {
            get {
                return _lingua_Enum_None;
            }
        }
        
        public System.IObservable<string> Enum_Enabled {
            get {
                return _lingua_Enum_Enabled;
            }
        }
        
        public System.IObservable<string> Enum_Disabled {
            get {
                return _lingua_Enum_Disabled;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_SourceImportText {
            get {
                return _lingua_InstanceSetupPage_SourceImportText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_SourceLocalText {
            get {
                return _lingua_InstanceSetupPage_SourceLocalText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_SourceFilterText {
            get {
                return _lingua_InstanceSetupPage_SourceFilterText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_TypeFilterText {
            get {
                return _lingua_InstanceSetupPage_TypeFilterText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_ResultCountLabelText {
            get {
                return _lingua_InstanceSetupPage_ResultCountLabelText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchUpdateMenuText {
            get {
                return _lingua_InstanceSetupPage_BatchUpdateMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchDeleteMenuText {
            get {
                return _lingua_InstanceSetupPage_BatchDeleteMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchEnableMenuText {
            get {
                return _lingua_InstanceSetupPage_BatchEnableMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchDisableMenuText {
            get {
                return _lingua_InstanceSetupPage_BatchDisableMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchManagementNotificationTitle {
            get {
                return _lingua_InstanceSetupPage_BatchManagementNotificationTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchRemoveConfirmTitle {
            get {
                return _lingua_InstanceSetupPage_BatchRemoveConfirmTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchRemoveConfirmMessage {
            get {
                return _lingua_InstanceSetupPage_BatchRemoveConfirmMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchRemoveSucceededNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchRemoveSucceededNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchEnableSucceededNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchEnableSucceededNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchDisableSucceededNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchDisableSucceededNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchRemoveNothingNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchRemoveNothingNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchEnableNothingNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchEnableNothingNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchDisableNothingNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchDisableNothingNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchMoveToCollectionMenuText {
            get {
                return _lingua_InstanceSetupPage_BatchMoveToCollectionMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchAssignNothingNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchAssignNothingNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_BatchAssignSucceededNotificationMessage {
            get {
                return _lingua_InstanceSetupPage_BatchAssignSucceededNotificationMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_GetMoreButtonText {
            get {
                return _lingua_InstanceSetupPage_GetMoreButtonText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_ExportListMenuText {
            get {
                return _lingua_InstanceSetupPage_ExportListMenuText;
            }
        }
        
        public System.IObservable<string> SafeLock_Title {
            get {
                return _lingua_SafeLock_Title;
            }
        }
        
        public System.IObservable<string> SafeLock_CodeLabelText {
            get {
                return _lingua_SafeLock_CodeLabelText;
            }
        }
        
        public System.IObservable<string> SafeLock_RepeatLabelText {
            get {
                return _lingua_SafeLock_RepeatLabelText;
            }
        }
        
        public System.IObservable<string> ExhibitDependencyButton_RequiredTagText {
            get {
                return _lingua_ExhibitDependencyButton_RequiredTagText;
            }
        }
        
        public System.IObservable<string> MarketplaceModpacksPage_OpenWebsiteMenuText {
            get {
                return _lingua_MarketplaceModpacksPage_OpenWebsiteMenuText;
            }
        }
        
        public System.IObservable<string> ExhibitModpackButton_InstallButtonText {
            get {
                return _lingua_ExhibitModpackButton_InstallButtonText;
            }
        }
        
        public System.IObservable<string> InstanceEntryButton_InstallTagText {
            get {
                return _lingua_InstanceEntryButton_InstallTagText;
            }
        }
        
        public System.IObservable<string> InstanceEntryButton_PreparingTagText {
            get {
                return _lingua_InstanceEntryButton_PreparingTagText;
            }
        }
        
        public System.IObservable<string> InstanceEntryButton_UpdatingTagText {
            get {
                return _lingua_InstanceEntryButton_UpdatingTagText;
            }
        }
        
        public System.IObservable<string> InstanceEntryButton_RunningTagText {
            get {
                return _lingua_InstanceEntryButton_RunningTagText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_ActiveMenuText {
            get {
                return _lingua_InstanceSetupPage_ActiveMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_GroupExpandedMenuText {
            get {
                return _lingua_InstanceSetupPage_GroupExpandedMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupDragSurface_GroupTitleText {
            get {
                return _lingua_InstanceSetupDragSurface_GroupTitleText;
            }
        }
        
        public System.IObservable<string> InstanceSetupDragSurface_PackageTitleText {
            get {
                return _lingua_InstanceSetupDragSurface_PackageTitleText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_ViewGroupDetailsMenuText {
            get {
                return _lingua_InstanceSetupPage_ViewGroupDetailsMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_ModpackGroupTagText {
            get {
                return _lingua_InstanceSetupPage_ModpackGroupTagText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RecipeGroupTagText {
            get {
                return _lingua_InstanceSetupPage_RecipeGroupTagText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_CollectionGroupTagText {
            get {
                return _lingua_InstanceSetupPage_CollectionGroupTagText;
            }
        }
        
        public System.IObservable<string> CollectionPickerDialog_Title {
            get {
                return _lingua_CollectionPickerDialog_Title;
            }
        }
        
        public System.IObservable<string> CollectionPickerDialog_Prompt {
            get {
                return _lingua_CollectionPickerDialog_Prompt;
            }
        }
        
        public System.IObservable<string> CollectionPickerDialog_Watermark {
            get {
                return _lingua_CollectionPickerDialog_Watermark;
            }
        }
        
        public System.IObservable<string> CollectionPickerDialog_MoveSummaryFormat {
            get {
                return _lingua_CollectionPickerDialog_MoveSummaryFormat;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_EnableGroupMenuText {
            get {
                return _lingua_InstanceSetupPage_EnableGroupMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DisableGroupMenuText {
            get {
                return _lingua_InstanceSetupPage_DisableGroupMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DisbandGroupMenuText {
            get {
                return _lingua_InstanceSetupPage_DisbandGroupMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RemoveGroupMenuText {
            get {
                return _lingua_InstanceSetupPage_RemoveGroupMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RaiseGroupPriorityMenuText {
            get {
                return _lingua_InstanceSetupPage_RaiseGroupPriorityMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_LowerGroupPriorityMenuText {
            get {
                return _lingua_InstanceSetupPage_LowerGroupPriorityMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DisbandGroupConfirmTitle {
            get {
                return _lingua_InstanceSetupPage_DisbandGroupConfirmTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DisbandGroupConfirmMessage {
            get {
                return _lingua_InstanceSetupPage_DisbandGroupConfirmMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RemoveGroupConfirmTitle {
            get {
                return _lingua_InstanceSetupPage_RemoveGroupConfirmTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RemoveGroupConfirmMessage {
            get {
                return _lingua_InstanceSetupPage_RemoveGroupConfirmMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_PromoteToRecipeMenuText {
            get {
                return _lingua_InstanceSetupPage_PromoteToRecipeMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_PromoteToRecipeConfirmTitle {
            get {
                return _lingua_InstanceSetupPage_PromoteToRecipeConfirmTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_PromoteToRecipeConfirmMessage {
            get {
                return _lingua_InstanceSetupPage_PromoteToRecipeConfirmMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DemoteToCollectionMenuText {
            get {
                return _lingua_InstanceSetupPage_DemoteToCollectionMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DemoteToCollectionConfirmTitle {
            get {
                return _lingua_InstanceSetupPage_DemoteToCollectionConfirmTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_DemoteToCollectionConfirmMessage {
            get {
                return _lingua_InstanceSetupPage_DemoteToCollectionConfirmMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RemoveFromCollectionMenuText {
            get {
                return _lingua_InstanceSetupPage_RemoveFromCollectionMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_MoveToCollectionMenuText {
            get {
                return _lingua_InstanceSetupPage_MoveToCollectionMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RenameCollectionMenuText {
            get {
                return _lingua_InstanceSetupPage_RenameCollectionMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RenameCollectionPromptTitle {
            get {
                return _lingua_InstanceSetupPage_RenameCollectionPromptTitle;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RenameCollectionPromptMessage {
            get {
                return _lingua_InstanceSetupPage_RenameCollectionPromptMessage;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_OpenWebsiteMenuText {
            get {
                return _lingua_InstanceSetupPage_OpenWebsiteMenuText;
            }
        }
        
        public System.IObservable<string> InstanceSetupPage_RemoveMenuText {
            get {
                return _lingua_InstanceSetupPage_RemoveMenuText;
            }
        }
        
        public System.IObservable<string> InstancePackageButton_DisabledLabelText {
            get {
                return _lingua_InstancePackageButton_DisabledLabelText;
            }
        }
        
        public System.IObservable<string> InstancePackageButton_ImportTagText {
            get {
                return _lingua_InstancePackageButton_ImportTagText;
            }
        }
        
        public System.IObservable<string> InstancePackageButton_UpdateHeldToolTipText {
            get {
                return _lingua_InstancePackageButton_UpdateHeldToolTipText;
            }
        }
        
        public System.IObservable<string> InstancePackageButton_AutoVersionTagText {
            get {
                return _lingua_InstancePackageButton_AutoVersionTagText;
            }
        }
        
        public System.IObservable<string> AccountPickerDialog_Title {
            get {
                return _lingua_AccountPickerDialog_Title;
            }
        }
        
        public System.IObservable<string> AccountPickerDialog_EmptyListPrompt {
            get {
                return _lingua_AccountPickerDialog_EmptyListPrompt;
            }
        }
        
        public System.IObservable<string> AccountPickerDialog_ManageAccountsButtonText {
            get {
                return _lingua_AccountPickerDialog_ManageAccountsButtonText;
            }
        }
        
        public System.IObservable<string> ExportPackageListDialog_Title {
            get {
                return _lingua_ExportPackageListDialog_Title;
            }
        }
        
        public System.IObservable<string> ExportPackageListDialog_Prompt {
            get {
                return _lingua_ExportPackageListDialog_Prompt;
            }
        }
        
        public System.IObservable<string> ExportPackageListDialog_PackageCountLabelText {
            get {
                return _lingua_ExportPackageListDialog_PackageCountLabelText;
            }
        }
        
        public System.IObservable<string> ExportPackageListDialog_PathLabelText {
            get {
                return _lingua_ExportPackageListDialog_PathLabelText;
            }
        }
        
        public System.IObservable<string> ExportPackageListDialog_PathBarPlaceholder {
            get {
                return _lingua_ExportPackageListDialog_PathBarPlaceholder;
            }
        }
        
        public System.IObservable<string> FilePickerDialog_Title {
            get {
                return _lingua_FilePickerDialog_Title;
            }
        }
        
        public System.IObservable<string> FilePickerDialog_DropZonePrompt {
            get {
                return _lingua_FilePickerDialog_DropZonePrompt;
            }
        }
        
        public System.IObservable<string> FilePickerDialog_BrowseButtonText {
            get {
                return _lingua_FilePickerDialog_BrowseButtonText;
            }
        }
        
        public System.IObservable<string> FilePickerDialog_AlertPrompt {
            get {
                return _lingua_FilePickerDialog_AlertPrompt;
            }
        }
        
        public System.IObservable<string> FilePickerDialog_PathBarPlaceholder {
            get {
                return _lingua_FilePickerDialog_PathBarPlaceholder;
            }
        }
        
        public System.IObservable<string> ModpackImporterDialog_Title {
            get {
                return _lingua_ModpackImporterDialog_Title;
            }
        }
        
        public System.IObservable<string> ModpackImporterDialog_Prompt {
            get {
                return _lingua_ModpackImporterDialog_Prompt;
            }
        }
        
        public System.IObservable<string> ModpackImporterDialog_InputPlaceholder {
            get {
                return _lingua_ModpackImporterDialog_InputPlaceholder;
            }
        }
        
        public System.IObservable<string> ModpackImporterDialog_DropHint {
            get {
                return _lingua_ModpackImporterDialog_DropHint;
            }
        }
        
        public System.IObservable<string> ModpackImporterDialog_UnrecognizedHint {
            get {
                return _lingua_ModpackImporterDialog_UnrecognizedHint;
            }
        }
        
        public System.IObservable<string> GameVersionPickerDialog_Title {
            get {
                return _lingua_GameVersionPickerDialog_Title;
            }
        }
        
        public System.IObservable<string> GameVersionPickerDialog_VersionBarPlaceholder {
            get {
                return _lingua_GameVersionPickerDialog_VersionBarPlaceholder;
            }
        }
        
        public System.IObservable<string> ReferenceVersionPickerDialog_Title {
            get {
                return _lingua_ReferenceVersionPickerDialog_Title;
            }
        }
        
        public System.IObservable<string> ReferenceVersionPickerDialog_Prompt {
            get {
                return _lingua_ReferenceVersionPickerDialog_Prompt;
            }
        }
        
        public System.IObservable<string> ReleaseType_Release {
            get {
                return _lingua_ReleaseType_Release;
            }
        }
        
        public System.IObservable<string> ReleaseType_Beta {
            get {
                return _lingua_ReleaseType_Beta;
            }
        }
        
        public System.IObservable<string> ReleaseType_Alpha {
            get {
                return _lingua_ReleaseType_Alpha;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_Release {
            get {
                return _lingua_MinecraftReleaseType_Release;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_Snapshot {
            get {
                return _lingua_MinecraftReleaseType_Snapshot;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_OldBeta {
            get {
                return _lingua_MinecraftReleaseType_OldBeta;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_OldAlpha {
            get {
                return _lingua_MinecraftReleaseType_OldAlpha;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_Experiment {
            get {
                return _lingua_MinecraftReleaseType_Experiment;
            }
        }
        
        public System.IObservable<string> MinecraftReleaseType_OldSnapshot {
            get {
                return _lingua_MinecraftReleaseType_OldSnapshot;
            }
        }
        
        public System.IObservable<string> UserInputDialog_Title {
            get {
                return _lingua_UserInputDialog_Title;
            }
        }
        
        public System.IObservable<string> UserInputDialog_Prompt {
            get {
                return _lingua_UserInputDialog_Prompt;
            }
        }
        
        public System.IObservable<string> TagPickerDialog_Title {
            get {
                return _lingua_TagPickerDialog_Title;
            }
        }
        
        public System.IObservable<string> TagPickerDialog_Prompt {
            get {
                return _lingua_TagPickerDialog_Prompt;
            }
        }
        
        public System.IObservable<string> TagPickerDialog_InputTextBoxPlaceholder {
            get {
                return _lingua_TagPickerDialog_InputTextBoxPlaceholder;
            }
        }
        
        public System.IObservable<string> TagPickerDialog_ExistingTagsLabelText {
            get {
                return _lingua_TagPickerDialog_ExistingTagsLabelText;
            }
        }
        
        public System.IObservable<string> TagPickerDialog_NoExistingTagsLabelText {
            get {
                return _lingua_TagPickerDialog_NoExistingTagsLabelText;
            }
        }
        
        public System.IObservable<string> TagsEditorDialog_Title {
            get {
                return _lingua_TagsEditorDialog_Title;
            }
        }
        
        public System.IObservable<string> TagsEditorDialog_Prompt {
            get {
                return _lingua_TagsEditorDialog_Prompt;
            }
        }
        
        public System.IObservable<string> TagsEditorDialog_InputPlaceholder {
            get {
                return _lingua_TagsEditorDialog_InputPlaceholder;
            }
        }
        
        public System.IObservable<string> TagsEditorDialog_CurrentTagsLabel {
            get {
                return _lingua_TagsEditorDialog_CurrentTagsLabel;
            }
        }
        
        public System.IObservable<string> TagsEditorDialog_EmptyText {
            get {
                return _lingua_TagsEditorDialog_EmptyText;
            }
        }
        
        public System.IObservable<string> PackagePickerDialog_Title {
            get {
                return _lingua_PackagePickerDialog_Title;
            }
        }
        
        public System.IObservable<string> PackagePickerDialog_SearchPlaceholder {
            get {
                return _lingua_PackagePickerDialog_SearchPlaceholder;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_RemoveTitle {
            get {
                return _lingua_PackageSelectorDialog_RemoveTitle;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_EnableTitle {
            get {
                return _lingua_PackageSelectorDialog_EnableTitle;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_DisableTitle {
            get {
                return _lingua_PackageSelectorDialog_DisableTitle;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_RemoveText {
            get {
                return _lingua_PackageSelectorDialog_RemoveText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_EnableText {
            get {
                return _lingua_PackageSelectorDialog_EnableText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_DisableText {
            get {
                return _lingua_PackageSelectorDialog_DisableText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_AssignCollectionTitle {
            get {
                return _lingua_PackageSelectorDialog_AssignCollectionTitle;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_AssignCollectionText {
            get {
                return _lingua_PackageSelectorDialog_AssignCollectionText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_LooseGroupChipText {
            get {
                return _lingua_PackageSelectorDialog_LooseGroupChipText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_SearchPlaceholder {
            get {
                return _lingua_PackageSelectorDialog_SearchPlaceholder;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_SelectAllVisibleText {
            get {
                return _lingua_PackageSelectorDialog_SelectAllVisibleText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_ClearVisibleText {
            get {
                return _lingua_PackageSelectorDialog_ClearVisibleText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_ClearAllText {
            get {
                return _lingua_PackageSelectorDialog_ClearAllText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_SelectedCountText {
            get {
                return _lingua_PackageSelectorDialog_SelectedCountText;
            }
        }
        
        public System.IObservable<string> PackageSelectorDialog_EmptyText {
            get {
                return _lingua_PackageSelectorDialog_EmptyText;
            }
        }
        
        public System.IObservable<string> AccountCreationModal_NextButtonText {
            get {
                return _lingua_AccountCreationModal_NextButtonText;
            }
        }
        
        public System.IObservable<string> AccountCreationModal_FinishButtonText {
            get {
                return _lingua_AccountCreationModal_FinishButtonText;
            }
        }
        
        public System.IObservable<string> AccountCreationModal_BackButtonText {
            get {
                return _lingua_AccountCreationModal_BackButtonText;
            }
        }
    }
}
