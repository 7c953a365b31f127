/*
 * Collects a save path for exporting a package list as CSV. Browse opens the platform save picker
 * on the Desktop with Key plus ".csv" suggested and stores the chosen local path as Result, which
 * ValidateResult accepts only when its parent directory exists. PackageCount is a direct Avalonia
 * property so bindings see updates.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Platform.Storage;
using Huskui.Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using Avalonia.Controls;

namespace Polymerium.Avalonia.Dialogs
{
    /// <summary>
    /// "导出包列表" 对话框，让用户指定保存路径。
    /// </summary>
    public partial class PackageListExporterDialog : Dialog
    {
        public PackageListExporterDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backed by the PackageCount field; SetAndRaise notifies bindings only when the value
        /// changes.
        /// </summary>
        public static readonly DirectProperty<PackageListExporterDialog, int> PackageCountProperty =
            AvaloniaProperty.RegisterDirect<PackageListExporterDialog, int>(
                nameof(PackageCount),
                o => o.PackageCount,
                (o, v) => o.PackageCount = v);

        public required int PackageCount
        {
            get;
            set => SetAndRaise(PackageCountProperty, ref field, value);
        }

        public required string Key { get; init; }

        /// <summary>
        /// For example, "C:\out\mods.csv" passes only if "C:\out" exists; non-string results fail.
        /// </summary>
        protected override bool ValidateResult(object result) =>
            result is string path && Directory.Exists(Path.GetDirectoryName(path));

        [RelayCommand]
        private async Task Browse()
        {
            var topLevel = GetTopLevel(this);
            // Without a top level or a provider that can open, nothing happens.
            if (topLevel is not { StorageProvider: { CanOpen: true } provider }) return;

            var option = new FilePickerSaveOptions
            {
                SuggestedStartLocation = await provider.TryGetWellKnownFolderAsync(WellKnownFolder.Desktop),
                SuggestedFileName = Key + ".csv",
                DefaultExtension = "csv"
            };
            var file = await provider.SaveFilePickerAsync(option);
            // Cancelling leaves Result unchanged.
            if (file != null)
                Result = file.TryGetLocalPath();
        }
    }
}
