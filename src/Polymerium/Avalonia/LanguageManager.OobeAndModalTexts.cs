/*
 * Publishes the launcher's interface texts as read-only IObservable<string> properties on
 * LanguageManager, one per text key. Each getter is expression-bodied and returns the member with
 * the same name plus a _lingua_ prefix, so the properties hold no state and no logic of their own.
 * A view subscribes to the one observable it needs and gets whatever strings it pushes, so a bound
 * label can follow later values without reading the property again. Keys are grouped by the page,
 * modal or dialog named before the first underscore, and Shared_ keys cover texts used across
 * screens.
 */
using Irihi.Lingua;
using System;

namespace Polymerium.Avalonia
{
    public partial class LanguageManager : ILinguaManager
    {
        /// <summary>
        /// Every property below follows one shape: the public name is a screen prefix, an
        /// underscore and a text key, and it returns that exact name with _lingua_ in front. If one
        /// side is renamed without the other, the class no longer compiles, so a key rename has to
        /// change both names together.
        /// </summary>
        public IObservable<string> ProxySettingsDialog_TestingLabelText => _lingua_ProxySettingsDialog_TestingLabelText;

        /// <summary>
        /// The getter keeps no copy of the observable. Each read returns whatever the _lingua_
        /// member refers to at that moment, so two reads give the same observable only while that
        /// member is left unchanged.
        /// </summary>
        public IObservable<string> ProxySettingsDialog_DisabledDescription => _lingua_ProxySettingsDialog_DisabledDescription;

        public IObservable<string> ProxySettingsDialog_DisabledSubtitle => _lingua_ProxySettingsDialog_DisabledSubtitle;

        public IObservable<string> ProxySettingsDialog_RestartRequiredLabelText => _lingua_ProxySettingsDialog_RestartRequiredLabelText;

        /// <summary>
        /// The Auto, Disabled and Manual status texts on the settings page are separate keys from
        /// the ProxySettingsDialog_ProxyMode_ entries further down. Changing the wording on one
        /// screen leaves the other as it is.
        /// </summary>
        public IObservable<string> SettingsPage_ProxyCurrentStatusLabelText => _lingua_SettingsPage_ProxyCurrentStatusLabelText;

        public IObservable<string> SettingsPage_ProxyStatusAutoText => _lingua_SettingsPage_ProxyStatusAutoText;

        public IObservable<string> SettingsPage_ProxyStatusDisabledText => _lingua_SettingsPage_ProxyStatusDisabledText;

        public IObservable<string> SettingsPage_ProxyStatusManualText => _lingua_SettingsPage_ProxyStatusManualText;

        public IObservable<string> ProxySettingsDialog_TestSuccessLabelText => _lingua_ProxySettingsDialog_TestSuccessLabelText;

        /// <summary>
        /// The activities page mixes TabText keys (Playtime, Health, Statistics, Trends) with
        /// LabelText keys for single figures. Adding a tab or a figure means adding a property with
        /// the matching suffix and its _lingua_ counterpart.
        /// </summary>
        public IObservable<string> InstanceActivitiesPage_PlaytimeTabText => _lingua_InstanceActivitiesPage_PlaytimeTabText;

        public IObservable<string> InstanceActivitiesPage_HealthTabText => _lingua_InstanceActivitiesPage_HealthTabText;

        public IObservable<string> InstanceActivitiesPage_CrashCountLabelText => _lingua_InstanceActivitiesPage_CrashCountLabelText;

        public IObservable<string> InstanceActivitiesPage_SuccessRateLabelText => _lingua_InstanceActivitiesPage_SuccessRateLabelText;

        public IObservable<string> InstanceActivitiesPage_StatisticsTabText => _lingua_InstanceActivitiesPage_StatisticsTabText;

        public IObservable<string> InstanceActivitiesPage_TrendsTabText => _lingua_InstanceActivitiesPage_TrendsTabText;

        public IObservable<string> InstanceActivitiesPage_AverageSessionLabelText => _lingua_InstanceActivitiesPage_AverageSessionLabelText;

        public IObservable<string> InstanceActivitiesPage_LongestSessionLabelText => _lingua_InstanceActivitiesPage_LongestSessionLabelText;

        public IObservable<string> InstanceActivitiesPage_FirstPlayedLabelText => _lingua_InstanceActivitiesPage_FirstPlayedLabelText;

        public IObservable<string> InstanceActivitiesPage_LastPlayedLabelText => _lingua_InstanceActivitiesPage_LastPlayedLabelText;

        public IObservable<string> InstanceActivitiesPage_PlaytimePercentageLabelText => _lingua_InstanceActivitiesPage_PlaytimePercentageLabelText;

        /// <summary>
        /// This week and last week are two independent keys, so each language can word the two
        /// periods on its own.
        /// </summary>
        public IObservable<string> InstanceActivitiesPage_ThisWeekLabelText => _lingua_InstanceActivitiesPage_ThisWeekLabelText;

        public IObservable<string> InstanceActivitiesPage_LastWeekLabelText => _lingua_InstanceActivitiesPage_LastWeekLabelText;

        /// <summary>
        /// Each clearing action has three keys: a button text, a confirmation title and a
        /// confirmation message. A new action of this kind should keep the same three so its prompt
        /// has all its parts.
        /// </summary>
        public IObservable<string> SettingsPage_ClearStatisticsButtonText => _lingua_SettingsPage_ClearStatisticsButtonText;

        public IObservable<string> SettingsPage_ClearRecordsButtonText => _lingua_SettingsPage_ClearRecordsButtonText;

        public IObservable<string> SettingsPage_ClearStatisticsConfirmationTitle => _lingua_SettingsPage_ClearStatisticsConfirmationTitle;

        public IObservable<string> SettingsPage_ClearStatisticsConfirmationMessage => _lingua_SettingsPage_ClearStatisticsConfirmationMessage;

        public IObservable<string> SettingsPage_ClearRecordsConfirmationTitle => _lingua_SettingsPage_ClearRecordsConfirmationTitle;

        public IObservable<string> SettingsPage_ClearRecordsConfirmationMessage => _lingua_SettingsPage_ClearRecordsConfirmationMessage;

        /// <summary>
        /// Shared_ keys are not tied to one screen. Copy, Cut and Paste can be bound from any view
        /// without borrowing another page's key.
        /// </summary>
        public IObservable<string> Shared_Copy => _lingua_Shared_Copy;

        public IObservable<string> Shared_Cut => _lingua_Shared_Cut;

        public IObservable<string> Shared_Paste => _lingua_Shared_Paste;

        /// <summary>
        /// The update source and auto-check labels sit under the SettingsPage prefix, apart from
        /// the other settings-page groups above them.
        /// </summary>
        public IObservable<string> SettingsPage_UpdateSourceLabelText => _lingua_SettingsPage_UpdateSourceLabelText;

        public IObservable<string> SettingsPage_UpdateAutoCheckLabelText => _lingua_SettingsPage_UpdateAutoCheckLabelText;

        /// <summary>
        /// Back, Next, Finish and Skip are the navigation texts of the first-run modal. The pages
        /// that follow each use their own Oobe prefix: Welcome, Features, QuickSetup, Finish,
        /// Privilege and Privacy.
        /// </summary>
        public IObservable<string> OobeModal_BackButtonText => _lingua_OobeModal_BackButtonText;
        public IObservable<string> OobeModal_NextButtonText => _lingua_OobeModal_NextButtonText;
        public IObservable<string> OobeModal_FinishButtonText => _lingua_OobeModal_FinishButtonText;
        public IObservable<string> OobeModal_SkipButtonText => _lingua_OobeModal_SkipButtonText;
        /// <summary>
        /// The welcome page has three texts: a title, a subtitle and a description.
        /// </summary>
        public IObservable<string> OobeWelcome_Title => _lingua_OobeWelcome_Title;
        public IObservable<string> OobeWelcome_Subtitle => _lingua_OobeWelcome_Subtitle;
        public IObservable<string> OobeWelcome_Description => _lingua_OobeWelcome_Description;
        public IObservable<string> OobeFeatures_Title => _lingua_OobeFeatures_Title;
        public IObservable<string> OobeFeatures_Subtitle => _lingua_OobeFeatures_Subtitle;
        /// <summary>
        /// Six feature entries follow, from GitIntegration through OneClick, and each is a Title
        /// and Description pair. A view that lists the features binds two properties per entry, so
        /// twelve here in all.
        /// </summary>
        public IObservable<string> OobeFeatures_GitIntegration_Title => _lingua_OobeFeatures_GitIntegration_Title;
        public IObservable<string> OobeFeatures_GitIntegration_Description => _lingua_OobeFeatures_GitIntegration_Description;
        public IObservable<string> OobeFeatures_PortableMetadata_Title => _lingua_OobeFeatures_PortableMetadata_Title;
        public IObservable<string> OobeFeatures_PortableMetadata_Description => _lingua_OobeFeatures_PortableMetadata_Description;
        public IObservable<string> OobeFeatures_MultiRepository_Title => _lingua_OobeFeatures_MultiRepository_Title;
        public IObservable<string> OobeFeatures_MultiRepository_Description => _lingua_OobeFeatures_MultiRepository_Description;
        public IObservable<string> OobeFeatures_SmartResource_Title => _lingua_OobeFeatures_SmartResource_Title;
        public IObservable<string> OobeFeatures_SmartResource_Description => _lingua_OobeFeatures_SmartResource_Description;
        public IObservable<string> OobeFeatures_IntegrityCheck_Title => _lingua_OobeFeatures_IntegrityCheck_Title;
        public IObservable<string> OobeFeatures_IntegrityCheck_Description => _lingua_OobeFeatures_IntegrityCheck_Description;
        public IObservable<string> OobeFeatures_OneClick_Title => _lingua_OobeFeatures_OneClick_Title;
        public IObservable<string> OobeFeatures_OneClick_Description => _lingua_OobeFeatures_OneClick_Description;
        /// <summary>
        /// The quick-setup page has one label per choice it offers: language, theme, accent colour
        /// and proxy. The proxy key alone drops the Text suffix, so its name does not match the
        /// pattern of the other three.
        /// </summary>
        public IObservable<string> OobeQuickSetup_Title => _lingua_OobeQuickSetup_Title;
        public IObservable<string> OobeQuickSetup_Subtitle => _lingua_OobeQuickSetup_Subtitle;
        public IObservable<string> OobeQuickSetup_LanguageLabelText => _lingua_OobeQuickSetup_LanguageLabelText;
        public IObservable<string> OobeQuickSetup_ThemeLabelText => _lingua_OobeQuickSetup_ThemeLabelText;
        public IObservable<string> OobeQuickSetup_AccentColorLabelText => _lingua_OobeQuickSetup_AccentColorLabelText;
        public IObservable<string> OobeQuickSetup_ProxyLabel => _lingua_OobeQuickSetup_ProxyLabel;
        /// <summary>
        /// The finish page has a title, a description and a tip, with no subtitle key, unlike the
        /// welcome and features pages.
        /// </summary>
        public IObservable<string> OobeFinish_Title => _lingua_OobeFinish_Title;
        public IObservable<string> OobeFinish_Description => _lingua_OobeFinish_Description;
        public IObservable<string> OobeFinish_Tip => _lingua_OobeFinish_Tip;

        /// <summary>
        /// Only the Auto and Disabled mode names are listed in this file. These keys are separate
        /// from the settings-page status texts, so the two screens can word the same mode
        /// differently.
        /// </summary>
        public IObservable<string> ProxySettingsDialog_ProxyMode_Auto => _lingua_ProxySettingsDialog_ProxyMode_Auto;

        public IObservable<string> ProxySettingsDialog_ProxyMode_Disabled => _lingua_ProxySettingsDialog_ProxyMode_Disabled;

        /// <summary>
        /// The privilege page first gives instructions and a button to open settings, then a safety
        /// note with its description.
        /// </summary>
        public IObservable<string> OobePrivilege_Title => _lingua_OobePrivilege_Title;
        public IObservable<string> OobePrivilege_Subtitle => _lingua_OobePrivilege_Subtitle;
        public IObservable<string> OobePrivilege_InstructionsTitle => _lingua_OobePrivilege_InstructionsTitle;
        public IObservable<string> OobePrivilege_InstructionsDescription => _lingua_OobePrivilege_InstructionsDescription;
        public IObservable<string> OobePrivilege_OpenSettingsButtonText => _lingua_OobePrivilege_OpenSettingsButtonText;
        public IObservable<string> OobePrivilege_SafetyNote => _lingua_OobePrivilege_SafetyNote;
        public IObservable<string> OobePrivilege_SafetyDescription => _lingua_OobePrivilege_SafetyDescription;
        /// <summary>
        /// The Granted and Required states each have a Title and Message pair. A status card can
        /// change both texts at once by picking one pair instead of mixing keys.
        /// </summary>
        public IObservable<string> OobePrivilege_StatusGrantedTitle => _lingua_OobePrivilege_StatusGrantedTitle;
        public IObservable<string> OobePrivilege_StatusGrantedMessage => _lingua_OobePrivilege_StatusGrantedMessage;
        public IObservable<string> OobePrivilege_StatusRequiredTitle => _lingua_OobePrivilege_StatusRequiredTitle;
        public IObservable<string> OobePrivilege_StatusRequiredMessage => _lingua_OobePrivilege_StatusRequiredMessage;
        /// <summary>
        /// The GrantedWhat and GrantedBenefits titles give the headings shown after the permission
        /// is granted. Only GrantedWhat has a description key.
        /// </summary>
        public IObservable<string> OobePrivilege_GrantedWhatTitle => _lingua_OobePrivilege_GrantedWhatTitle;
        public IObservable<string> OobePrivilege_GrantedWhatDescription => _lingua_OobePrivilege_GrantedWhatDescription;
        public IObservable<string> OobePrivilege_GrantedBenefitsTitle => _lingua_OobePrivilege_GrantedBenefitsTitle;
        /// <summary>
        /// The privacy page goes from a title and subtitle to a what-we-collect section, then a
        /// promises heading.
        /// </summary>
        public IObservable<string> OobePrivacy_Title => _lingua_OobePrivacy_Title;
        public IObservable<string> OobePrivacy_Subtitle => _lingua_OobePrivacy_Subtitle;
        public IObservable<string> OobePrivacy_WhatWeCollectTitle => _lingua_OobePrivacy_WhatWeCollectTitle;
        public IObservable<string> OobePrivacy_WhatWeCollectDescription => _lingua_OobePrivacy_WhatWeCollectDescription;
        public IObservable<string> OobePrivacy_OurPromiseTitle => _lingua_OobePrivacy_OurPromiseTitle;
        /// <summary>
        /// The promises are numbered 1 to 3, each a Title and Description pair. A fourth one would
        /// need both Promise4 keys, or the card would show only one of its two texts.
        /// </summary>
        public IObservable<string> OobePrivacy_Promise1Title => _lingua_OobePrivacy_Promise1Title;
        public IObservable<string> OobePrivacy_Promise1Description => _lingua_OobePrivacy_Promise1Description;
        public IObservable<string> OobePrivacy_Promise2Title => _lingua_OobePrivacy_Promise2Title;
        public IObservable<string> OobePrivacy_Promise2Description => _lingua_OobePrivacy_Promise2Description;
        public IObservable<string> OobePrivacy_Promise3Title => _lingua_OobePrivacy_Promise3Title;
        public IObservable<string> OobePrivacy_Promise3Description => _lingua_OobePrivacy_Promise3Description;
        /// <summary>
        /// The agreement note and the crash-reporting toggle text and description end the privacy
        /// page. The toggle has two keys, so its label and help text can be changed on their own.
        /// </summary>
        public IObservable<string> OobePrivacy_AgreementNote => _lingua_OobePrivacy_AgreementNote;
        public IObservable<string> OobePrivacy_CrashReportingToggleText => _lingua_OobePrivacy_CrashReportingToggleText;
        public IObservable<string> OobePrivacy_CrashReportingToggleDescription => _lingua_OobePrivacy_CrashReportingToggleDescription;

        /// <summary>
        /// The storage maintenance page puts totals (Total, Cache, Instances) ahead of a cache
        /// section. That section has its own title, a purge button, and one label per category:
        /// packages, libraries, assets and runtimes.
        /// </summary>
        public IObservable<string> MaintenanceStoragePage_Title => _lingua_MaintenanceStoragePage_Title;

        public IObservable<string> MaintenanceStoragePage_TotalLabelText => _lingua_MaintenanceStoragePage_TotalLabelText;

        public IObservable<string> MaintenanceStoragePage_CacheLabelText => _lingua_MaintenanceStoragePage_CacheLabelText;

        public IObservable<string> MaintenanceStoragePage_InstancesLabelText => _lingua_MaintenanceStoragePage_InstancesLabelText;

        public IObservable<string> MaintenanceStoragePage_CacheTitle => _lingua_MaintenanceStoragePage_CacheTitle;

        public IObservable<string> MaintenanceStoragePage_PurgeButtonText => _lingua_MaintenanceStoragePage_PurgeButtonText;

        public IObservable<string> MaintenanceStoragePage_PackagesLabelText => _lingua_MaintenanceStoragePage_PackagesLabelText;

        public IObservable<string> MaintenanceStoragePage_LibrariesLabelText => _lingua_MaintenanceStoragePage_LibrariesLabelText;

        public IObservable<string> MaintenanceStoragePage_AssetsLabelText => _lingua_MaintenanceStoragePage_AssetsLabelText;

        public IObservable<string> MaintenanceStoragePage_RuntimesLabelText => _lingua_MaintenanceStoragePage_RuntimesLabelText;

        /// <summary>
        /// InstancesTitle is a section heading, separate from InstancesLabelText above, so the same
        /// word can be shown differently as a heading and as a figure label.
        /// </summary>
        public IObservable<string> MaintenanceStoragePage_InstancesTitle => _lingua_MaintenanceStoragePage_InstancesTitle;

        /// <summary>
        /// Placeholder keys are hint texts for input fields on the instance properties page: quick
        /// connect, Java home and extra Java arguments.
        /// </summary>
        public IObservable<string> InstancePropertiesPage_QuickConnectPlaceholder => _lingua_InstancePropertiesPage_QuickConnectPlaceholder;

        public IObservable<string> InstancePropertiesPage_JavaHomePlaceholder => _lingua_InstancePropertiesPage_JavaHomePlaceholder;

        public IObservable<string> InstancePropertiesPage_JavaAdditionalArgumentsPlaceholder => _lingua_InstancePropertiesPage_JavaAdditionalArgumentsPlaceholder;

        /// <summary>
        /// Two crash report texts: the installed memory label and the modal's subtitle.
        /// </summary>
        public IObservable<string> GameCrashReportModal_InstalledMemoryLabelText => _lingua_GameCrashReportModal_InstalledMemoryLabelText;

        public IObservable<string> GameCrashReportModal_Subtitle => _lingua_GameCrashReportModal_Subtitle;

        /// <summary>
        /// These three keys have unrelated prefixes and sit together only by position. Error_ marks
        /// a text that is not tied to one screen.
        /// </summary>
        public IObservable<string> SettingsPage_Java25LabelText => _lingua_SettingsPage_Java25LabelText;
        public IObservable<string> Error_BadNetwork => _lingua_Error_BadNetwork;
        public IObservable<string> InstanceSetupPage_ImportListMenuText => _lingua_InstanceSetupPage_ImportListMenuText;

        /// <summary>
        /// The modpacks marketplace page has a single message key.
        /// </summary>
        public IObservable<string> MarketplaceModpacksPage_Message => _lingua_MarketplaceModpacksPage_Message;

        /// <summary>
        /// The landing page keys cover the random play card (title, subtitle, button), the news
        /// error text with its retry button, and the recent play figures further down.
        /// </summary>
        public IObservable<string> LandingPage_RandomPlayTitle => _lingua_LandingPage_RandomPlayTitle;

        public IObservable<string> LandingPage_RandomPlaySubtitle => _lingua_LandingPage_RandomPlaySubtitle;

        public IObservable<string> LandingPage_RandomPlayButtonText => _lingua_LandingPage_RandomPlayButtonText;

        public IObservable<string> LandingPage_MinecraftNewsErrorText => _lingua_LandingPage_MinecraftNewsErrorText;

        public IObservable<string> LandingPage_RetryButtonText => _lingua_LandingPage_RetryButtonText;

        /// <summary>
        /// Packages, play time and sessions are three labels for the recent play figures. The
        /// empty-state text for the same list is NoRecentPlayLabelText further down.
        /// </summary>
        public IObservable<string> LandingPage_RecentPlayPackagesText => _lingua_LandingPage_RecentPlayPackagesText;

        public IObservable<string> LandingPage_RecentPlayPlayTimeText => _lingua_LandingPage_RecentPlayPlayTimeText;

        public IObservable<string> LandingPage_RecentPlaySessionsText => _lingua_LandingPage_RecentPlaySessionsText;

        /// <summary>
        /// Four menu texts on the setup page: project id, version id, project name and version
        /// name. They are separate keys, so each menu entry can be translated apart.
        /// </summary>
        public IObservable<string> InstanceSetupPage_ProjectIdMenuText => _lingua_InstanceSetupPage_ProjectIdMenuText;

        public IObservable<string> InstanceSetupPage_VersionIdMenuText => _lingua_InstanceSetupPage_VersionIdMenuText;

        public IObservable<string> InstanceSetupPage_ProjectNameMenuText => _lingua_InstanceSetupPage_ProjectNameMenuText;

        public IObservable<string> InstanceSetupPage_VersionNameMenuText => _lingua_InstanceSetupPage_VersionNameMenuText;

        /// <summary>
        /// History keys for the instance package modal: a tab caption, Now and Past tags, and a
        /// label for each kind of change (Added, Removed, UpdatedTo, SetTo, AutoVersion).
        /// </summary>
        public IObservable<string> InstancePackageModal_HistoryTabText => _lingua_InstancePackageModal_HistoryTabText;

        public IObservable<string> InstancePackageModal_NowTagText => _lingua_InstancePackageModal_NowTagText;

        public IObservable<string> InstancePackageModal_AddedLabelText => _lingua_InstancePackageModal_AddedLabelText;

        public IObservable<string> InstancePackageModal_RemovedPackageText => _lingua_InstancePackageModal_RemovedPackageText;

        public IObservable<string> InstancePackageModal_UpdatedToLabelText => _lingua_InstancePackageModal_UpdatedToLabelText;

        public IObservable<string> InstancePackageModal_SetToLabelText => _lingua_InstancePackageModal_SetToLabelText;

        public IObservable<string> InstancePackageModal_AutoVersionLabelText => _lingua_InstancePackageModal_AutoVersionLabelText;

        public IObservable<string> InstancePackageModal_PastTagText => _lingua_InstancePackageModal_PastTagText;

        public IObservable<string> LandingPage_NoRecentPlayLabelText => _lingua_LandingPage_NoRecentPlayLabelText;

        /// <summary>
        /// The exhibit modal has its own history tab key, apart from
        /// InstancePackageModal_HistoryTabText. Changing one leaves the other as it is.
        /// </summary>
        public IObservable<string> ExhibitPackageModal_HistoryTabText => _lingua_ExhibitPackageModal_HistoryTabText;

        /// <summary>
        /// ResourceKind_ and SelectorType_ keys are named after a type and a value, not a screen.
        /// There are seven SelectorType_ entries, from And through Kind.
        /// </summary>
        public IObservable<string> ResourceKind_Unknown => _lingua_ResourceKind_Unknown;

        public IObservable<string> SelectorType_And => _lingua_SelectorType_And;

        public IObservable<string> SelectorType_Or => _lingua_SelectorType_Or;

        public IObservable<string> SelectorType_Not => _lingua_SelectorType_Not;

        public IObservable<string> SelectorType_Pref => _lingua_SelectorType_Pref;

        public IObservable<string> SelectorType_Repository => _lingua_SelectorType_Repository;

        public IObservable<string> SelectorType_Tag => _lingua_SelectorType_Tag;

        public IObservable<string> SelectorType_Kind => _lingua_SelectorType_Kind;

        /// <summary>
        /// Four prefixes here differ only by singular or plural: ProfileRuleModal,
        /// ProfileRulesModal, ProfileRuleSelectorsModal and ProfileRuleSelectorModal. Binding the
        /// wrong one still compiles but shows another modal's text.
        /// </summary>
        public IObservable<string> ProfileRuleModal_ChildrenLabelText => _lingua_ProfileRuleModal_ChildrenLabelText;

        public IObservable<string> ProfileRuleModal_Title => _lingua_ProfileRuleModal_Title;

        public IObservable<string> ProfileRuleModal_RuleTypeLabelText => _lingua_ProfileRuleModal_RuleTypeLabelText;

        public IObservable<string> ProfileRuleModal_SkippingLabelText => _lingua_ProfileRuleModal_SkippingLabelText;

        public IObservable<string> ProfileRuleModal_ChildrenEditButtonText => _lingua_ProfileRuleModal_ChildrenEditButtonText;

        public IObservable<string> ProfileRuleModal_PresetsButtonText => _lingua_ProfileRuleModal_PresetsButtonText;

        public IObservable<string> ProfileRuleModal_DataPackMenuText => _lingua_ProfileRuleModal_DataPackMenuText;

        /// <summary>
        /// TaCZGunPack and PointBlankGunPack are preset menu entries next to DataPack. Their names
        /// are used exactly as they appear in the keys.
        /// </summary>
        public IObservable<string> ProfileRuleModal_TaCZGunPackMenuText => _lingua_ProfileRuleModal_TaCZGunPackMenuText;

        public IObservable<string> ProfileRuleModal_PointBlankGunPackMenuText => _lingua_ProfileRuleModal_PointBlankGunPackMenuText;

        public IObservable<string> ProfileRuleModal_DestinationLabelText => _lingua_ProfileRuleModal_DestinationLabelText;

        public IObservable<string> ProfileRuleModal_DestinationPlaceholder => _lingua_ProfileRuleModal_DestinationPlaceholder;

        public IObservable<string> ProfileRuleModal_PickButtonText => _lingua_ProfileRuleModal_PickButtonText;

        /// <summary>
        /// ProfileRulesModal's rule count label is a different key from
        /// InstanceSetupPage_RuleCountLabelText further down, so the two counts can be worded
        /// differently.
        /// </summary>
        public IObservable<string> ProfileRulesModal_RuleCountLabelText => _lingua_ProfileRulesModal_RuleCountLabelText;

        public IObservable<string> ProfileRulesModal_Title => _lingua_ProfileRulesModal_Title;

        public IObservable<string> ProfileRulesModal_Message => _lingua_ProfileRulesModal_Message;

        public IObservable<string> ProfileRulesModal_AddRuleButtonText => _lingua_ProfileRulesModal_AddRuleButtonText;

        /// <summary>
        /// The selector-list modal has a title, a message and a selector count label. The
        /// single-selector modal that follows has its own title, a type label and two buttons.
        /// </summary>
        public IObservable<string> ProfileRuleSelectorsModal_Title => _lingua_ProfileRuleSelectorsModal_Title;

        public IObservable<string> ProfileRuleSelectorsModal_Message => _lingua_ProfileRuleSelectorsModal_Message;

        public IObservable<string> ProfileRuleSelectorsModal_SelectorCountLabelText => _lingua_ProfileRuleSelectorsModal_SelectorCountLabelText;

        public IObservable<string> ProfileRuleSelectorModal_Title => _lingua_ProfileRuleSelectorModal_Title;

        public IObservable<string> ProfileRuleSelectorModal_SelectorTypeLabelText => _lingua_ProfileRuleSelectorModal_SelectorTypeLabelText;

        public IObservable<string> ProfileRuleSelectorModal_PickButtonText => _lingua_ProfileRuleSelectorModal_PickButtonText;

        public IObservable<string> ProfileRuleSelectorModal_ChildrenEditButtonText => _lingua_ProfileRuleSelectorModal_ChildrenEditButtonText;

        public IObservable<string> InstanceSetupPage_RuleCountLabelText => _lingua_InstanceSetupPage_RuleCountLabelText;

        /// <summary>
        /// Shared_Yes and Shared_No are general answers not tied to one screen, like Copy, Cut and
        /// Paste above.
        /// </summary>
        public IObservable<string> Shared_Yes => _lingua_Shared_Yes;
        public IObservable<string> Shared_No => _lingua_Shared_No;

        /// <summary>
        /// Applied rules and the empty no-rules text are separate keys, so the view picks one of
        /// the two depending on whether any rules apply.
        /// </summary>
        public IObservable<string> InstancePackageModal_AppliedRulesLabelText => _lingua_InstancePackageModal_AppliedRulesLabelText;

        public IObservable<string> InstancePackageModal_NoRulesLabelText => _lingua_InstancePackageModal_NoRulesLabelText;

        public IObservable<string> InstancePackageModal_OperationLabelText => _lingua_InstancePackageModal_OperationLabelText;

        /// <summary>
        /// Built and NotBuilt are two status texts for one state, and the view shows one of them at
        /// a time.
        /// </summary>
        public IObservable<string> InstancePackageModal_BuiltStatusText => _lingua_InstancePackageModal_BuiltStatusText;

        public IObservable<string> InstancePackageModal_NotBuiltStatusText => _lingua_InstancePackageModal_NotBuiltStatusText;

        public IObservable<string> InstancePackageModal_BuildButtonText => _lingua_InstancePackageModal_BuildButtonText;

        public IObservable<string> InstancePackageModal_DeploymentStatusLabelText => _lingua_InstancePackageModal_DeploymentStatusLabelText;

        public IObservable<string> InstancePackageModal_TargetPathLabelText => _lingua_InstancePackageModal_TargetPathLabelText;

        /// <summary>
        /// The build flow keys follow its stages: a progress title and message, an error for a
        /// target outside the build directory, success title and message, and a failed title.
        /// </summary>
        public IObservable<string> InstancePackageModal_BuildProgressTitle => _lingua_InstancePackageModal_BuildProgressTitle;

        public IObservable<string> InstancePackageModal_BuildProgressMessage => _lingua_InstancePackageModal_BuildProgressMessage;

        public IObservable<string> InstancePackageModal_BuildTargetOutsideBuildDirectoryError => _lingua_InstancePackageModal_BuildTargetOutsideBuildDirectoryError;

        public IObservable<string> InstancePackageModal_BuildSuccessMessage => _lingua_InstancePackageModal_BuildSuccessMessage;

        public IObservable<string> InstancePackageModal_BuildSuccessTitle => _lingua_InstancePackageModal_BuildSuccessTitle;

        public IObservable<string> InstancePackageModal_BuildFailedTitle => _lingua_InstancePackageModal_BuildFailedTitle;

        /// <summary>
        /// Ignore, Include and Exclude are the three tag policy names for the bulk update
        /// previewer. The dialog's label for picking among them is a separate key.
        /// </summary>
        public IObservable<string> PackageBulkUpdatePreviewerTagPolicy_Ignore => _lingua_PackageBulkUpdatePreviewerTagPolicy_Ignore;

        public IObservable<string> PackageBulkUpdatePreviewerTagPolicy_Include => _lingua_PackageBulkUpdatePreviewerTagPolicy_Include;

        public IObservable<string> PackageBulkUpdatePreviewerTagPolicy_Exclude => _lingua_PackageBulkUpdatePreviewerTagPolicy_Exclude;

        /// <summary>
        /// The bulk update previewer dialog texts: a tag policy label, an enabled-only label, a
        /// title and an add-tag button.
        /// </summary>
        public IObservable<string> PackageBulkUpdatePreviewerDialog_TagPolicyLabelText => _lingua_PackageBulkUpdatePreviewerDialog_TagPolicyLabelText;

        public IObservable<string> PackageBulkUpdatePreviewerDialog_EnabledOnlyLabelText => _lingua_PackageBulkUpdatePreviewerDialog_EnabledOnlyLabelText;

        public IObservable<string> PackageBulkUpdatePreviewerDialog_Title => _lingua_PackageBulkUpdatePreviewerDialog_Title;

        public IObservable<string> PackageBulkUpdatePreviewerDialog_AddTagButtonText => _lingua_PackageBulkUpdatePreviewerDialog_AddTagButtonText;

        /// <summary>
        /// The modpack exporter dialog gets an including-tags label here. Its excluded-tags label
        /// and description follow after the wiki button keys.
        /// </summary>
        public IObservable<string> ModpackExporterDialog_IncludingTagsLabelText => _lingua_ModpackExporterDialog_IncludingTagsLabelText;

        /// <summary>
        /// InstanceStoragePage and ModpackExporterDialog each have their own OpenWikiButtonText.
        /// Changing one caption leaves the other as it is.
        /// </summary>
        public IObservable<string> InstanceStoragePage_OpenWikiButtonText => _lingua_InstanceStoragePage_OpenWikiButtonText;

        public IObservable<string> ModpackExporterDialog_OpenWikiButtonText => _lingua_ModpackExporterDialog_OpenWikiButtonText;

        /// <summary>
        /// The Trident options label names an export option group in the modpack exporter dialog.
        /// The name is used as it stands in the key.
        /// </summary>
        public IObservable<string> ModpackExporterDialog_TridentOptionsLabelText => _lingua_ModpackExporterDialog_TridentOptionsLabelText;

        public IObservable<string> ModpackExporterDialog_ExcludedTagsLabelText => _lingua_ModpackExporterDialog_ExcludedTagsLabelText;

        /// <summary>
        /// The excluded-tags description goes with the ExcludedTagsLabelText key above it, so the
        /// label and its explaining text can be translated apart.
        /// </summary>
        public IObservable<string> ModpackExporterDialog_ExcludedTagsDescriptionText => _lingua_ModpackExporterDialog_ExcludedTagsDescriptionText;
    }
}
