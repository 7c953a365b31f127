using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

/// <summary>
/// The service provider that the compiled-XAML builders of this program hand to markup
/// extensions, type converters and deferred templates (Avalonia's XAML compiler makes one of
/// these per assembly and keeps it internal, so the builders written as C# need their own). It
/// keeps the parent stack that StaticResource and compiled bindings search, the target property
/// of the extension being provided, the name scope of the tree being built and the base URI
/// against which relative asset paths are resolved.
/// </summary>
public static class XamlIlContext
{
    public class Context<TTarget> : IServiceProvider, ITypeDescriptorContext, IRootObjectProvider, IProvideValueTarget,
                                    IUriContext, IAvaloniaXamlIlEagerParentStackProvider
    {
        private readonly IServiceProvider? _serviceProvider;
        private readonly object[] _staticProviders;
        private IAvaloniaXamlIlEagerParentStackProvider? _parentProvider;
        private bool _parentProviderResolved;

        public TTarget? RootObject;
        public object? IntermediateRoot;
        public List<object> ParentsStack = [];
        public object? ProvideTargetObject;
        public object? ProvideTargetProperty;
        public INameScope AvaloniaNameScope;

        public Context(IServiceProvider? serviceProvider, object[] staticProviders, string? baseUri)
        {
            _serviceProvider = serviceProvider;
            _staticProviders = staticProviders;
            // The tree being built registers its names in the scope of whoever asked for it (a
            // deferred template hands a fresh scope in); a dictionary built on its own gets its own.
            AvaloniaNameScope = serviceProvider?.GetService(typeof(INameScope)) as INameScope ?? new NameScope();
            if (serviceProvider?.GetService(typeof(IRootObjectProvider)) is IRootObjectProvider { RootObject: TTarget root })
                RootObject = root;
            if (!string.IsNullOrEmpty(baseUri))
                BaseUri = new Uri(baseUri);
            else if (serviceProvider?.GetService(typeof(IUriContext)) is IUriContext uriContext)
                BaseUri = uriContext.BaseUri;
        }

        public Uri BaseUri { get; set; } = null!;

        public void PushParent(object parent) => ParentsStack.Add(parent);

        public void PopParent() => ParentsStack.RemoveAt(ParentsStack.Count - 1);

        public object? GetService(Type serviceType)
        {
            if (serviceType == typeof(INameScope)) return AvaloniaNameScope;
            if (serviceType.IsInstanceOfType(this)) return this;
            foreach (var provider in _staticProviders)
                if (serviceType.IsInstanceOfType(provider))
                    return provider;
            return _serviceProvider?.GetService(serviceType);
        }

        object IRootObjectProvider.RootObject => RootObject!;

        object IRootObjectProvider.IntermediateRootObject => IntermediateRoot!;

        object IProvideValueTarget.TargetObject =>
            ProvideTargetObject ?? (ParentsStack.Count > 0 ? ParentsStack[^1] : IntermediateRoot)!;

        object IProvideValueTarget.TargetProperty => ProvideTargetProperty!;

        /// <summary>
        /// The innermost parent first, then the parents of the provider that started this build.
        /// </summary>
        public IEnumerable<object> Parents
        {
            get
            {
                for (IAvaloniaXamlIlEagerParentStackProvider? provider = this; provider is not null; provider = provider.ParentProvider)
                    for (var i = provider.DirectParentsStack.Count - 1; i >= 0; i--)
                        yield return provider.DirectParentsStack[i];
            }
        }

        /// <summary>
        /// The pushed parents, outermost first. The root being built counts as the outermost of
        /// this tree even while it is not pushed, so a binding made for an element outside the
        /// visual tree (a brush) still finds the DataContext of the tree it belongs to. A build
        /// that nothing else started (a theme, a style) resolves themed resources for the theme
        /// variant the application shows now, as a static lookup outside any control would.
        /// </summary>
        public IReadOnlyList<object> DirectParentsStack
        {
            get
            {
                var stack = new List<object>(ParentsStack.Count + 2);
                // Resources are looked up in the parents only, for the theme variant that a
                // theme-dictionary parent names: a build that nothing else started sits in the
                // application, and one whose parents name no variant gets the application's.
                if (Application.Current is { } application)
                {
                    if (ParentProvider is null) stack.Add(application);
                    if (!OuterParents().OfType<IThemeVariantProvider>().Any())
                    {
                        IThemeVariantProvider variant = new ResourceDictionary();
                        variant.Key = application.ActualThemeVariant;
                        stack.Add(variant);
                    }
                }

                if (IntermediateRoot is { } root && !ParentsStack.Contains(root)) stack.Add(root);
                stack.AddRange(ParentsStack);
                return stack;
            }
        }

        private IEnumerable<object> OuterParents() => ParentProvider?.Parents ?? [];

        public IAvaloniaXamlIlEagerParentStackProvider? ParentProvider
        {
            get
            {
                if (!_parentProviderResolved)
                {
                    _parentProviderResolved = true;
                    if (_serviceProvider?.GetService(typeof(IAvaloniaXamlIlParentStackProvider)) is
                        IAvaloniaXamlIlParentStackProvider outer && !ReferenceEquals(outer, this))
                        _parentProvider = XamlIlRuntimeHelpers.AsEagerParentStackProvider(outer);
                }

                return _parentProvider;
            }
        }

        IContainer? ITypeDescriptorContext.Container => null;

        object? ITypeDescriptorContext.Instance => ProvideTargetObject;

        PropertyDescriptor? ITypeDescriptorContext.PropertyDescriptor => null;

        void ITypeDescriptorContext.OnComponentChanged() { }

        bool ITypeDescriptorContext.OnComponentChanging() => false;
    }
}
