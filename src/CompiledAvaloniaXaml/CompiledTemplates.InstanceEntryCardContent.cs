/*
 * Builds the visual tree of an instance card by hand and returns its outer Border. That Border
 * takes its background, border brush, thickness and corner radius from the templated parent.
 * Inside it, a Panel layers three things: a content stack, a pinned badge, and an accent border
 * that starts fully transparent. BuildCardContent creates one XAML context and shares it among a
 * set of local helpers. Each helper sets the context's target property around a markup-extension
 * call, then applies the result as a value or a binding. Every element goes through the same
 * sequence: BeginInit, attach to its parent, PushParent, set properties, PopParent, EndInit. This
 * keeps the context's parent stack in step with the tree being built, and tag chips are built
 * later through deferred factories that reuse the same context.
 */
#pragma warning disable
#nullable disable
using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Data.Core.Plugins;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using FluentIcons.Common;
using Huskui.Avalonia.Converters;
using Polymerium.Avalonia.Converters;
namespace CompiledAvaloniaXaml
{
    public partial class CompiledTemplates
    {
        private partial class CardTemplateClosure
        {
            /// <summary>
            /// Marked unsafe because the tag panel and tag template below are handed function
            /// pointers to their builder methods. The serviceProvider comes from whoever
            /// instantiates the template and is wrapped into the context once. Every helper and
            /// every deferred factory closes over that context.
            /// </summary>
            public static unsafe object BuildCardContent(IServiceProvider serviceProvider)
            {
                XamlIlContext.Context<ResourceDictionary> context = CreateContext(serviceProvider);

                // Runs a markup extension's ProvideValue with the context's ProvideTargetProperty
                // set to the property that will receive the result. This lets the extension see
                // its target property. The property is cleared afterwards so a later call does not
                // see a target left over from an earlier one.
                T ProvideFor<T>(AvaloniaProperty property, Func<IServiceProvider, T> provide)
                {
                    context.ProvideTargetProperty = property;
                    T value = provide(context);
                    context.ProvideTargetProperty = null;
                    return value;
                }

                // StaticResourceExtension and LocalizedKeyExtension return object, which may be
                // either a plain value or a BindingBase. A binding has to go through Bind, because
                // SetValue would store the binding object itself as the property value.
                static void Apply(AvaloniaObject target, AvaloniaProperty property, object value, BindingPriority priority)
                {
                    if (value is BindingBase binding)
                        target.Bind(property, binding);
                    else
                        target.SetValue(property, value, priority);
                }

                // Resolves a resource key once, at build time, through StaticResourceExtension,
                // then applies the result with Apply. The default priority is Template; only the
                // two transition durations pass LocalValue instead.
                void SetResource(AvaloniaObject target, AvaloniaProperty property, string key, BindingPriority priority = BindingPriority.Template)
                {
                    object value = ProvideFor(property, provider => new StaticResourceExtension(key).ProvideValue(provider));
                    Apply(target, property, value, priority);
                }

                // Unlike SetResource, this keeps a live binding to the resource key, so the target
                // follows later changes to that resource. The two gradient colours use it.
                void BindResource(AvaloniaObject target, AvaloniaProperty property, string key)
                {
                    BindingBase binding = ProvideFor(property, provider => new DynamicResourceExtension(key).ProvideValue(provider));
                    target.Bind(property, binding);
                }

                // Lets the compiled binding provide its value against the current context and
                // target property, then attaches the resulting binding. Converter and
                // FallbackValue must be set on the extension before this call, because
                // ProvideValue is what reads them.
                void BindPath(AvaloniaObject target, AvaloniaProperty property, CompiledBindingExtension binding)
                {
                    BindingBase provided = ProvideFor(property, provider => binding.ProvideValue(provider));
                    target.Bind(property, provided);
                }

                // Ties a property of a template part to a property of the templated parent, so the
                // part follows changes on the control that uses this template.
                static void BindTemplate(AvaloniaObject target, AvaloniaProperty property, AvaloniaProperty source)
                {
                    target.Bind(property, new TemplateBinding(source).ProvideValue());
                }

                // Chains the given property steps in order into one binding path. For example,
                // Basic then Thumbnail reads the Thumbnail of whatever Basic returns. Each step
                // uses the INotifyPropertyChanged accessor, so a change at any level of the chain
                // re-evaluates the rest.
                static CompiledBindingExtension CompiledPath(params IPropertyInfo[] steps)
                {
                    var builder = new CompiledBindingPathBuilder();
                    foreach (IPropertyInfo step in steps)
                        builder = builder.Property(step, new Func<WeakReference<object>, IPropertyInfo, IPropertyAccessor>(PropertyInfoAccessorFactory.CreateInpcPropertyAccessor));
                    return new CompiledBindingExtension(builder.Build());
                }

                // The outer Border becomes the context's intermediate root before any child
                // exists, and it is the object returned at the end.
                var root = new Border();
                context.IntermediateRoot = root;
                ((ISupportInitialize)root).BeginInit();
                context.PushParent(root);
                root.Name = "Background";
                // The root is registered under the same string it was given as Name, so name-scope
                // lookups can find it. "PinnedBadge" and "Border" are registered the same way
                // further down.
                context.AvaloniaNameScope.Register("Background", root);
                BindTemplate(root, Border.BackgroundProperty, TemplatedControl.BackgroundProperty);
                BindTemplate(root, Border.BorderBrushProperty, TemplatedControl.BorderBrushProperty);
                BindTemplate(root, Border.BorderThicknessProperty, TemplatedControl.BorderThicknessProperty);
                BindTemplate(root, Border.CornerRadiusProperty, TemplatedControl.CornerRadiusProperty);

                // A plain Panel gives every child the full area, so the content stack, the pinned
                // badge and the accent border are drawn over one another. Later children are drawn
                // on top.
                var rootPanel = new Panel();
                ((ISupportInitialize)rootPanel).BeginInit();
                root.Child = rootPanel;
                context.PushParent(rootPanel);

                // Padding on the templated parent becomes the margin of this stack. Its children
                // stack vertically with 10 units between them.
                var contentStack = new StackPanel();
                ((ISupportInitialize)contentStack).BeginInit();
                rootPanel.Children.Add(contentStack);
                context.PushParent(contentStack);
                BindTemplate(contentStack, Layoutable.MarginProperty, TemplatedControl.PaddingProperty);
                contentStack.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch, BindingPriority.Template);
                contentStack.SetValue(StackPanel.SpacingProperty, 10d, BindingPriority.Template);

                // The header has two columns. The first is Auto width and holds the 56-wide
                // thumbnail; the second is a star column that takes whatever width is left for the
                // title text. Both columns are 10 units apart.
                var headerGrid = new Grid();
                ((ISupportInitialize)headerGrid).BeginInit();
                contentStack.Children.Add(headerGrid);
                context.PushParent(headerGrid);
                var columns = new ColumnDefinitions();
                columns.Capacity = 2;
                columns.Add(new ColumnDefinition(new GridLength(0d, GridUnitType.Auto)));
                columns.Add(new ColumnDefinition(new GridLength(1d, GridUnitType.Star)));
                headerGrid.ColumnDefinitions = columns;
                headerGrid.SetValue(Grid.ColumnSpacingProperty, 10d, BindingPriority.Template);

                // The thumbnail is a fixed 56 by 56 square. ClipToBounds keeps the gradient and
                // image inside its rounded corners.
                var thumbnail = new Border();
                ((ISupportInitialize)thumbnail).BeginInit();
                headerGrid.Children.Add(thumbnail);
                context.PushParent(thumbnail);
                thumbnail.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                thumbnail.SetValue(Layoutable.WidthProperty, 56d, BindingPriority.Template);
                thumbnail.SetValue(Layoutable.HeightProperty, 56d, BindingPriority.Template);
                thumbnail.SetValue(Visual.ClipToBoundsProperty, true, BindingPriority.Template);
                SetResource(thumbnail, Border.CornerRadiusProperty, "MediumCornerRadius");

                // The gradient rectangle is added first and the icon second, so the icon is drawn
                // over the gradient.
                var thumbnailPanel = new Panel();
                ((ISupportInitialize)thumbnailPanel).BeginInit();
                thumbnail.Child = thumbnailPanel;
                context.PushParent(thumbnailPanel);

                var backdrop = new Rectangle();
                ((ISupportInitialize)backdrop).BeginInit();
                thumbnailPanel.Children.Add(backdrop);
                context.PushParent(backdrop);
                // Relative points (0,0) to (1,1) run the gradient diagonally from the top-left to
                // the bottom-right corner of the rectangle, whatever its size.
                var gradient = new LinearGradientBrush();
                context.PushParent(gradient);
                gradient.SetValue(LinearGradientBrush.StartPointProperty, new RelativePoint(0d, 0d, RelativeUnit.Relative), BindingPriority.Template);
                gradient.SetValue(LinearGradientBrush.EndPointProperty, new RelativePoint(1d, 1d, RelativeUnit.Relative), BindingPriority.Template);
                // Each stop is pushed as a parent while its colour is bound, then popped. Only
                // after that is it added to the brush, which is itself still on the stack.
                var startStop = new GradientStop();
                context.PushParent(startStop);
                startStop.SetValue(GradientStop.OffsetProperty, 0d, BindingPriority.Template);
                BindResource(startStop, GradientStop.ColorProperty, "CardBackdropStartColor");
                context.PopParent();
                gradient.GradientStops.Add(startStop);
                var endStop = new GradientStop();
                context.PushParent(endStop);
                endStop.SetValue(GradientStop.OffsetProperty, 1d, BindingPriority.Template);
                BindResource(endStop, GradientStop.ColorProperty, "CardBackdropEndColor");
                context.PopParent();
                gradient.GradientStops.Add(endStop);
                context.PopParent();
                backdrop.SetValue(Shape.FillProperty, gradient, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)backdrop).EndInit();

                // The 36 by 36 icon is centred in the 56 by 56 square, leaving (56 - 36) / 2 = 10
                // units of gradient visible on every side.
                var icon = new Border();
                ((ISupportInitialize)icon).BeginInit();
                thumbnailPanel.Children.Add(icon);
                context.PushParent(icon);
                icon.SetValue(Layoutable.WidthProperty, 36d, BindingPriority.Template);
                icon.SetValue(Layoutable.HeightProperty, 36d, BindingPriority.Template);
                icon.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                icon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                SetResource(icon, Border.CornerRadiusProperty, "SmallCornerRadius");
                // The icon's image is drawn as this border's background brush, so the
                // SmallCornerRadius rounding also clips the picture. UniformToFill fills the full
                // 36 by 36 area and crops any overflow.
                var iconBrush = new ImageBrush();
                context.PushParent(iconBrush);
                CompiledBindingExtension iconBinding = CompiledPath(XamlIlHelpers.Basic(), XamlIlHelpers.Thumbnail());
                // A null fallback leaves the brush with no image when the path cannot be resolved,
                // so only the gradient shows.
                iconBinding.FallbackValue = null;
                BindPath(iconBrush, ImageBrush.SourceProperty, iconBinding);
                iconBrush.SetValue(TileBrush.StretchProperty, Stretch.UniformToFill, BindingPriority.Template);
                context.PopParent();
                icon.SetValue(Border.BackgroundProperty, iconBrush, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)icon).EndInit();

                context.PopParent();
                ((ISupportInitialize)thumbnailPanel).EndInit();
                context.PopParent();
                ((ISupportInitialize)thumbnail).EndInit();

                // Column 1 of the header holds two lines, the source and the name, spaced 2 units
                // apart.
                var titleStack = new StackPanel();
                ((ISupportInitialize)titleStack).BeginInit();
                headerGrid.Children.Add(titleStack);
                context.PushParent(titleStack);
                titleStack.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                titleStack.SetValue(StackPanel.SpacingProperty, 2d, BindingPriority.Template);

                var sourceText = new TextBlock();
                ((ISupportInitialize)sourceText).BeginInit();
                titleStack.Children.Add(sourceText);
                context.PushParent(sourceText);
                SetResource(sourceText, TextBlock.FontSizeProperty, "SmallFontSize");
                SetResource(sourceText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                sourceText.SetValue(TextBlock.MaxLinesProperty, 1, BindingPriority.Template);
                // The source is upper-cased by the converter and limited to a single line ending
                // in an ellipsis. When the path cannot be resolved, LOCAL is shown instead.
                CompiledBindingExtension sourceBinding = CompiledPath(XamlIlHelpers.Basic(), XamlIlHelpers.Source());
                sourceBinding.Converter = StringConverters.ToUpper;
                sourceBinding.FallbackValue = "LOCAL";
                BindPath(sourceText, TextBlock.TextProperty, sourceBinding);
                sourceText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)sourceText).EndInit();

                var nameText = new TextBlock();
                ((ISupportInitialize)nameText).BeginInit();
                titleStack.Children.Add(nameText);
                context.PushParent(nameText);
                SetResource(nameText, TextBlock.FontSizeProperty, "LargeFontSize");
                SetResource(nameText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                // The name may wrap onto a second line; if text is still cut off after two lines,
                // it ends in an ellipsis.
                nameText.SetValue(TextBlock.MaxLinesProperty, 2, BindingPriority.Template);
                CompiledBindingExtension nameBinding = CompiledPath(XamlIlHelpers.Basic(), XamlIlHelpers.Name());
                nameBinding.FallbackValue = "NAME";
                BindPath(nameText, TextBlock.TextProperty, nameBinding);
                nameText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
                nameText.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)nameText).EndInit();

                context.PopParent();
                ((ISupportInitialize)titleStack).EndInit();
                context.PopParent();
                ((ISupportInitialize)headerGrid).EndInit();

                // One info line made of inlines. With both fallbacks in use it reads "... Vanilla
                // · Unknown": a fixed run, a space, the loader, a space, a dot separator, a space,
                // then the version.
                var infoText = new TextBlock();
                ((ISupportInitialize)infoText).BeginInit();
                contentStack.Children.Add(infoText);
                context.PushParent(infoText);
                SetResource(infoText, TextBlock.FontSizeProperty, "SmallFontSize");
                SetResource(infoText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                infoText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);

                var ellipsisRun = new Run();
                ((ISupportInitialize)ellipsisRun).BeginInit();
                ellipsisRun.SetValue(Run.TextProperty, "...", BindingPriority.Template);
                ((ISupportInitialize)ellipsisRun).EndInit();
                infoText.Inlines.Add(ellipsisRun);
                // Adding a string puts a plain text inline between the runs, giving the single
                // spaces in the example above.
                infoText.Inlines.Add(" ");

                var loaderRun = new Run();
                ((ISupportInitialize)loaderRun).BeginInit();
                context.PushParent(loaderRun);
                // The loader binding is provided first, against Run.TextProperty. It is then
                // passed into LocalizedKeyExtension, and that extension's own provided value is
                // what reaches the run. Vanilla is set as the fallback on the outer extension, not
                // on the binding.
                CompiledBindingExtension loaderPath = CompiledPath(XamlIlHelpers.Basic(), XamlIlHelpers.Loader());
                BindingBase loaderBinding = ProvideFor(Run.TextProperty, provider => loaderPath.ProvideValue(provider));
                var loaderKey = new LocalizedKeyExtension(loaderBinding);
                loaderKey.FallbackValue = "Vanilla";
                object loaderValue = ProvideFor(Run.TextProperty, provider => loaderKey.ProvideValue(provider));
                // The LocalizedKeyExtension result may be a binding or a plain value, so it goes
                // through Apply rather than SetValue.
                Apply(loaderRun, Run.TextProperty, loaderValue, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)loaderRun).EndInit();
                infoText.Inlines.Add(loaderRun);
                infoText.Inlines.Add(" ");

                var separatorRun = new Run();
                ((ISupportInitialize)separatorRun).BeginInit();
                separatorRun.SetValue(Run.TextProperty, "·", BindingPriority.Template);
                ((ISupportInitialize)separatorRun).EndInit();
                infoText.Inlines.Add(separatorRun);
                infoText.Inlines.Add(" ");

                var versionRun = new Run();
                ((ISupportInitialize)versionRun).BeginInit();
                context.PushParent(versionRun);
                // If the Version step cannot be resolved, the run shows Unknown.
                CompiledBindingExtension versionBinding = CompiledPath(XamlIlHelpers.Basic(), XamlIlHelpers.Version());
                versionBinding.FallbackValue = "Unknown";
                BindPath(versionRun, Run.TextProperty, versionBinding);
                context.PopParent();
                ((ISupportInitialize)versionRun).EndInit();
                infoText.Inlines.Add(versionRun);

                context.PopParent();
                ((ISupportInitialize)infoText).EndInit();

                // Visibility comes from Tags.Count run through IsNonZero, so a count of 0 hides
                // the list. ItemsSource is bound to the Tags collection itself.
                var tagList = new ItemsControl();
                ((ISupportInitialize)tagList).BeginInit();
                contentStack.Children.Add(tagList);
                context.PushParent(tagList);
                CompiledBindingExtension tagCountBinding = CompiledPath(XamlIlHelpers.Tags(), XamlIlHelpers.Count());
                tagCountBinding.Converter = NumberConverters.IsNonZero;
                BindPath(tagList, Visual.IsVisibleProperty, tagCountBinding);
                BindPath(tagList, ItemsControl.ItemsSourceProperty, CompiledPath(XamlIlHelpers.Tags()));
                tagList.SetValue(ItemsControl.ItemsPanelProperty, (ITemplate<Panel>)new ItemsPanelTemplate
                {
                    // The items panel and the item template are built lazily (a horizontal row
                    // and a tag chip of the package-card parts) with this same context, so each
                    // tag is made only when the list creates its containers.
                    Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>((nint)(delegate*<IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildHorizontalPanel, context)
                }, BindingPriority.Template);
                // Items are matched to this template by type string, and each chip is created
                // through the deferred BuildLabelTag factory only when a container needs one.
                var tagTemplate = new DataTemplate();
                context.PushParent(tagTemplate);
                tagTemplate.DataType = typeof(string);
                tagTemplate.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>((nint)(delegate*<IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildLabelTag, context);
                context.PopParent();
                tagList.SetValue(ItemsControl.ItemTemplateProperty, tagTemplate, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)tagList).EndInit();

                // The footer is bound straight to LastPlayedText on the data context, without the
                // Basic step the other texts use. It shows Unknown when that cannot be resolved.
                var footerText = new TextBlock();
                ((ISupportInitialize)footerText).BeginInit();
                contentStack.Children.Add(footerText);
                context.PushParent(footerText);
                SetResource(footerText, TextBlock.FontSizeProperty, "SmallFontSize");
                SetResource(footerText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                CompiledBindingExtension footerBinding = CompiledPath(XamlIlHelpers.LastPlayedText());
                footerBinding.FallbackValue = "Unknown";
                BindPath(footerText, TextBlock.TextProperty, footerBinding);
                context.PopParent();
                ((ISupportInitialize)footerText).EndInit();

                context.PopParent();
                ((ISupportInitialize)contentStack).EndInit();

                // Sits over the content in the top-right corner, 8 units in from each edge, with 4
                // units of padding around the icon. It is visible only while IsPinned is true.
                var pinnedBadge = new Border();
                ((ISupportInitialize)pinnedBadge).BeginInit();
                rootPanel.Children.Add(pinnedBadge);
                context.PushParent(pinnedBadge);
                pinnedBadge.Name = "PinnedBadge";
                context.AvaloniaNameScope.Register("PinnedBadge", pinnedBadge);
                pinnedBadge.SetValue(Layoutable.MarginProperty, new Thickness(8d, 8d, 8d, 8d), BindingPriority.Template);
                pinnedBadge.SetValue(Decorator.PaddingProperty, new Thickness(4d, 4d, 4d, 4d), BindingPriority.Template);
                pinnedBadge.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right, BindingPriority.Template);
                pinnedBadge.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                BindPath(pinnedBadge, Visual.IsVisibleProperty, CompiledPath(XamlIlHelpers.IsPinned()));
                SetResource(pinnedBadge, Border.BackgroundProperty, "ControlAccentBackgroundBrush");
                SetResource(pinnedBadge, Border.CornerRadiusProperty, "SmallCornerRadius");

                var pinIcon = new SymbolIcon();
                ((ISupportInitialize)pinIcon).BeginInit();
                pinnedBadge.Child = pinIcon;
                context.PushParent(pinIcon);
                SetResource(pinIcon, GenericIcon.FontSizeProperty, "SmallFontSize");
                // uint.MaxValue sets every ARGB bit, which is an opaque white foreground for the
                // pin symbol.
                pinIcon.SetValue(TemplatedControl.ForegroundProperty, new ImmutableSolidColorBrush(uint.MaxValue), BindingPriority.Template);
                pinIcon.SetValue(SymbolIcon.SymbolProperty, Symbol.Pin, BindingPriority.Template);
                context.PopParent();
                ((ISupportInitialize)pinIcon).EndInit();

                context.PopParent();
                ((ISupportInitialize)pinnedBadge).EndInit();

                // Added last to the overlay panel, this accent border is drawn over all other
                // content. It is 2 units thick and uses the parent's corner radius, and it starts
                // at opacity 0, so it stays hidden until something raises its opacity.
                var hoverBorder = new Border();
                ((ISupportInitialize)hoverBorder).BeginInit();
                rootPanel.Children.Add(hoverBorder);
                context.PushParent(hoverBorder);
                hoverBorder.Name = "Border";
                context.AvaloniaNameScope.Register("Border", hoverBorder);
                SetResource(hoverBorder, Border.BorderBrushProperty, "ControlAccentInteractiveBorderBrush");
                hoverBorder.SetValue(Border.BorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d), BindingPriority.Template);
                BindTemplate(hoverBorder, Border.CornerRadiusProperty, TemplatedControl.CornerRadiusProperty);
                hoverBorder.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);

                // With these transitions, later changes to the border's Opacity or RenderTransform
                // animate with a SineEaseOut curve instead of jumping. Both transitions take their
                // length from ControlInstantAnimationDuration.
                var transitions = new Transitions();
                context.PushParent(transitions);
                var transformTransition = new TransformOperationsTransition();
                context.PushParent(transformTransition);
                transformTransition.Easing = Easing.Parse("SineEaseOut");
                transformTransition.Property = Visual.RenderTransformProperty;
                // The duration here is applied at LocalValue priority, not at the Template
                // priority SetResource uses by default.
                SetResource(transformTransition, TransitionBase.DurationProperty, "ControlInstantAnimationDuration", BindingPriority.LocalValue);
                context.PopParent();
                transitions.Add(transformTransition);
                var opacityTransition = new DoubleTransition();
                context.PushParent(opacityTransition);
                opacityTransition.Easing = Easing.Parse("SineEaseOut");
                opacityTransition.Property = Visual.OpacityProperty;
                SetResource(opacityTransition, TransitionBase.DurationProperty, "ControlInstantAnimationDuration", BindingPriority.LocalValue);
                context.PopParent();
                transitions.Add(opacityTransition);
                context.PopParent();
                hoverBorder.SetValue(Animatable.TransitionsProperty, transitions, BindingPriority.Template);

                context.PopParent();
                ((ISupportInitialize)hoverBorder).EndInit();

                // These last pops close the panel and then the root, so every PushParent made
                // above is matched before the tree is returned.
                context.PopParent();
                ((ISupportInitialize)rootPanel).EndInit();
                context.PopParent();
                ((ISupportInitialize)root).EndInit();
                return root;
            }
        }
    }
}
