/*
 * Builds the visual tree of a launch bar template: a Card holding a clipped background rectangle
 * and a content panel with three overlaid state panels for idle, building and running. Each state
 * panel gets a command button bound to one of LaunchBar's command properties, a large faded
 * background icon and, except when idle, a status text. Every named part is registered in the
 * shared context's name scope, so the templated control can look it up by its PART_ name. All
 * helpers write to that same context, and StaticResource pushes and pops its parent around each
 * resource lookup.
 */
#pragma warning disable 1591
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media.Immutable;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using Polymerium.Avalonia.Controls;
using Context = global::XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary>;
using Symbol = global::FluentIcons.Common.Symbol;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledThemes
    {
        private partial class XamlClosure_29
        {
            /// <summary>
            /// Returns the Card as the template root. The border is added to the root panel before
            /// the content panel, so the state panels paint over the background, and within content
            /// the idle, building and running panels stack in that order.
            /// </summary>
            public static object Build_2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var card = new global::Huskui.Avalonia.Controls.Card();
                // Records the card on the shared context as the root under construction before any
                // child element or resource lookup is made.
                context.IntermediateRoot = card;
                card.SetValue(TemplatedControl.PaddingProperty, new Thickness(0d, 0d, 0d, 0d), BindingPriority.Template);
                card.SetValue(TemplatedControl.BorderThicknessProperty, new Thickness(0d, 0d, 0d, 0d), BindingPriority.Template);
                // Card and inner border both take clipping and corner radius from the templated
                // control, so the background is cut to the same rounded outline as the card.
                card.Bind(Visual.ClipToBoundsProperty, new TemplateBinding(Visual.ClipToBoundsProperty));
                card.Bind(TemplatedControl.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));

                var root = new Panel();
                card.Content = root;

                var border = new Border();
                border.Bind(Visual.ClipToBoundsProperty, new TemplateBinding(Visual.ClipToBoundsProperty));
                border.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
                root.Children.Add(border);

                var background = new Rectangle();
                Register(context, background, "PART_Background");
                // A margin of -250 on each side makes the rectangle larger than the border by 250
                // units in every direction. A 300 by 100 border gives an 800 by 600 rectangle, and
                // the border crops the excess only when the bound ClipToBounds is true.
                background.SetValue(Layoutable.MarginProperty, new Thickness(-250d, -250d, -250d, -250d), BindingPriority.Template);
                // The alpha byte of this ARGB value is zero, so the default fill is fully
                // transparent.
                background.SetValue(Shape.FillProperty, new ImmutableSolidColorBrush(0x00FFFFFFu), BindingPriority.Template);
                border.Child = background;

                var content = new Panel();
                // The CardContentMargin resource is resolved once, here, with the content panel as
                // the lookup parent.
                content.SetValue(Layoutable.MarginProperty, StaticResource(context, content, Layoutable.MarginProperty, "CardContentMargin"), BindingPriority.Template);
                root.Children.Add(content);

                var idle = new Panel();
                idle.Children.Add(CreateButton(context, "PART_PlayButton", "Primary", LaunchBar.PlayCommandProperty, Symbol.Play, "PLAY"));
                idle.Children.Add(CreateBackgroundIcon(context, "PART_IdleIcon", Symbol.Settings));
                content.Children.Add(idle);

                var building = new Panel();
                building.Children.Add(CreateButton(context, "PART_AbortButton", "Danger", LaunchBar.AbortCommandProperty, Symbol.Stop, "Abort"));
                building.Children.Add(CreateStateText(context, "PART_BuildingText", "Building..."));
                building.Children.Add(CreateBackgroundIcon(context, "PART_BuildingIcon", Symbol.AnimalRabbit));
                content.Children.Add(building);

                var running = new Panel();
                // A null style class leaves the dashboard button without an extra class, unlike
                // Primary for play and Danger for abort.
                running.Children.Add(CreateButton(context, "PART_DashboardButton", null, LaunchBar.DashboardCommandProperty, Symbol.Games, "Dashboard"));
                running.Children.Add(CreateStateText(context, "PART_RunningText", "Running..."));
                running.Children.Add(CreateBackgroundIcon(context, "PART_RunningIcon", Symbol.AnimalRabbit));
                content.Children.Add(running);

                return card;
            }

            /// <summary>
            /// Builds a bottom-left button whose content is an icon followed by a text label in a
            /// horizontal row spaced 6 units apart. The command property passed in decides which
            /// LaunchBar command the button is template-bound to, so one helper serves all three
            /// states.
            /// </summary>
            private static Button CreateButton(Context context, string name, string? styleClass, AvaloniaProperty command, Symbol symbol, string text)
            {
                var button = new Button();
                Register(context, button, name);
                // Classes.Add is skipped for null so that no empty or null class name is ever
                // added.
                if (styleClass != null)
                    button.Classes.Add(styleClass);
                button.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                button.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                button.Bind(Button.CommandProperty, new TemplateBinding(command));
                // Each call to CreateTransitions builds a new collection, so no two elements share
                // one Transitions instance.
                button.SetValue(Animatable.TransitionsProperty, CreateTransitions(context), BindingPriority.Template);

                var stack = new StackPanel();
                stack.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
                stack.SetValue(StackPanel.SpacingProperty, 6d, BindingPriority.Template);
                button.Content = stack;

                var icon = new SymbolIcon();
                icon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                icon.SetValue(GenericIcon.FontSizeProperty, StaticResource(context, icon, GenericIcon.FontSizeProperty, "MediumFontSize"), BindingPriority.Template);
                icon.SetValue(SymbolIcon.SymbolProperty, symbol, BindingPriority.Template);
                stack.Children.Add(icon);

                var label = new TextBlock();
                label.SetValue(TextBlock.TextProperty, text, BindingPriority.Template);
                stack.Children.Add(label);

                return button;
            }

            /// <summary>
            /// Builds a named status label whose font size and weight come from theme resources,
            /// with the same render-transform transition as the buttons.
            /// </summary>
            private static TextBlock CreateStateText(Context context, string name, string text)
            {
                var block = new TextBlock();
                Register(context, block, name);
                block.SetValue(TextBlock.FontSizeProperty, StaticResource(context, block, TextBlock.FontSizeProperty, "ExtraLargeFontSize"), BindingPriority.Template);
                block.SetValue(TextBlock.FontWeightProperty, StaticResource(context, block, TextBlock.FontWeightProperty, "ControlStrongFontWeight"), BindingPriority.Template);
                block.SetValue(TextBlock.TextProperty, text, BindingPriority.Template);
                block.SetValue(Animatable.TransitionsProperty, CreateTransitions(context), BindingPriority.Template);
                return block;
            }

            /// <summary>
            /// Builds a named 64-unit icon at half opacity, pinned to the top-right corner.
            /// </summary>
            private static SymbolIcon CreateBackgroundIcon(Context context, string name, Symbol symbol)
            {
                var icon = new SymbolIcon();
                Register(context, icon, name);
                // The negative top and right margins push the icon 16 units above and 24 units
                // past the right edge, so part of it hangs outside the panel.
                icon.SetValue(Layoutable.MarginProperty, new Thickness(0d, -16d, -24d, 0d), BindingPriority.Template);
                icon.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right, BindingPriority.Template);
                icon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top, BindingPriority.Template);
                icon.SetValue(GenericIcon.FontSizeProperty, 64d, BindingPriority.Template);
                icon.SetValue(Visual.OpacityProperty, 0.5d, BindingPriority.Template);
                icon.SetValue(SymbolIcon.SymbolProperty, symbol, BindingPriority.Template);
                icon.SetValue(Animatable.TransitionsProperty, CreateTransitions(context), BindingPriority.Template);
                return icon;
            }

            /// <summary>
            /// Creates a single transition that animates RenderTransform with a BackEaseOut curve.
            /// Its duration is the ControlNormalAnimationDuration resource.
            /// </summary>
            private static Transitions CreateTransitions(Context context)
            {
                var transition = new TransformOperationsTransition
                {
                    Easing = Easing.Parse("BackEaseOut"),
                    Property = Visual.RenderTransformProperty
                };
                // The duration is set without a priority argument, unlike the element properties,
                // which all use Template priority.
                transition.SetValue(TransitionBase.DurationProperty, StaticResource(context, transition, TransitionBase.DurationProperty, "ControlNormalAnimationDuration"));
                return new Transitions { transition };
            }

            /// <summary>
            /// Sets Name and registers the element in the context's name scope, so the element's
            /// own name and the scope lookup key always match.
            /// </summary>
            private static void Register(Context context, StyledElement element, string name)
            {
                element.Name = name;
                context.AvaloniaNameScope.Register(name, element);
            }

            /// <summary>
            /// Resolves a static resource for a given property. The target is pushed as parent so
            /// the lookup starts from it, and the target property is set for the extension to read.
            /// Both are undone afterwards in reverse order, leaving the shared context as it was
            /// before the next lookup.
            /// </summary>
            private static object StaticResource(Context context, object target, AvaloniaProperty property, string key)
            {
                context.PushParent(target);
                context.ProvideTargetProperty = property;
                var value = new StaticResourceExtension(key).ProvideValue(context);
                context.ProvideTargetProperty = null;
                context.PopParent();
                return value;
            }
        }
    }
}
#pragma warning restore 1591
