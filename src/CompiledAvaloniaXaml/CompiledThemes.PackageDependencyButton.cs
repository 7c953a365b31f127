using System;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_15
    {
        /// <summary>The control theme of PackageDependencyButton, its template Build_2.</summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider) =>
            CompiledTemplates.BuildDependencyButtonTheme(CreateContext(serviceProvider),
                typeof(global::Polymerium.Avalonia.Controls.PackageDependencyButton), &Build_2);
    }
}
