/*
 * Builds, from an IServiceProvider, a horizontal StackPanel with 4-unit spacing, a Tag that shows
 * its bound text in the SmallFontSize resource size, and the control theme for
 * ExhibitModpackButton. Each builder creates a context from the provider, pushes each object it is
 * filling as a parent before resolving static resources or bindings, and pops it afterwards, so
 * lookups see the right owner chain. Build_6 assembles the theme: it inherits
 * BaseExhibitModpackButtonTheme, hands template creation to Build_7, and adds state styles that
 * restyle the template's Card named Background, plus the button itself when disabled.
 */
namespace CompiledAvaloniaXaml
{
	public partial class CompiledThemes
	{
		private partial class XamlClosure_16
		{
			/// <summary>
			/// Orientation and spacing are set at Template priority, so a local value set on the
			/// panel later still wins over them. BeginInit and EndInit bracket the setup so the
			/// panel finishes initialising only once both values are in place.
			/// </summary>
			public static object Build_4(global::System.IServiceProvider serviceProvider)
			{
				XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary> context = CreateContext(serviceProvider);
				context.IntermediateRoot = new global::Avalonia.Controls.StackPanel();
				var panel = context.IntermediateRoot;
				((global::System.ComponentModel.ISupportInitialize)panel).BeginInit();
				((global::Avalonia.AvaloniaObject)panel).SetValue(global::Avalonia.Controls.StackPanel.OrientationProperty, global::Avalonia.Layout.Orientation.Horizontal, global::Avalonia.Data.BindingPriority.Template);
				((global::Avalonia.AvaloniaObject)panel).SetValue(global::Avalonia.Controls.StackPanel.SpacingProperty, 4d, global::Avalonia.Data.BindingPriority.Template);
				((global::System.ComponentModel.ISupportInitialize)panel).EndInit();
				return panel;
			}

			public static object Build_5(global::System.IServiceProvider serviceProvider)
			{
				XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary> context = CreateContext(serviceProvider);
				context.IntermediateRoot = new global::Huskui.Avalonia.Controls.Tag();
				var root = context.IntermediateRoot;
				((global::System.ComponentModel.ISupportInitialize)root).BeginInit();
				var tag = (global::Huskui.Avalonia.Controls.Tag)root;
				// The Tag is pushed before its TextBlock is filled, so resource and binding
				// lookups made for the TextBlock can walk up through the Tag.
				context.PushParent(tag);
				var textBlock = new global::Avalonia.Controls.TextBlock();
				((global::System.ComponentModel.ISupportInitialize)textBlock).BeginInit();
				((global::Avalonia.Controls.ContentControl)tag).Content = textBlock;
				context.PushParent(textBlock);
				{
					context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontSizeProperty;
					// The static resource is resolved once, here at build time, through the parent
					// stack and the provider; later changes to the resource do not reach this
					// TextBlock.
					var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallFontSize").ProvideValue(context);
					// ProvideTargetProperty is cleared right after each lookup, so the next markup
					// extension never sees a stale target property.
					context.ProvideTargetProperty = null;
					// The resolved resource comes back as a plain object, so it goes through a
					// setter helper rather than a typed property assignment.
					XamlDynamicSetters.SetTextBlockFontSizeDynamic(textBlock, global::Avalonia.Data.BindingPriority.Template, value);
				}
				{
					context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
					// With no path set, the compiled binding targets the data context itself, so
					// the text shows that object directly.
					var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension().ProvideValue(context);
					context.ProvideTargetProperty = null;
					((global::Avalonia.AvaloniaObject)textBlock).Bind((global::Avalonia.AvaloniaProperty)global::Avalonia.Controls.TextBlock.TextProperty, (global::Avalonia.Data.BindingBase)binding);
				}
				// Pops mirror the pushes in reverse order: the TextBlock first, then the Tag.
				context.PopParent();
				((global::System.ComponentModel.ISupportInitialize)textBlock).EndInit();
				context.PopParent();
				((global::System.ComponentModel.ISupportInitialize)root).EndInit();
				return root;
			}

			/// <summary>
			/// Marked unsafe because the template content is passed as a function pointer to
			/// Build_7.
			/// </summary>
			public static unsafe object Build_6(global::System.IServiceProvider serviceProvider)
			{
				XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary> context = CreateContext(serviceProvider);
				var theme = new global::Avalonia.Styling.ControlTheme();
				context.PushParent(theme);
				// The base theme is looked up with BasedOn as the target property; the cast on the
				// next assignment throws if the resource is not a ControlTheme.
				context.ProvideTargetProperty = XamlIlHelpers.ControlThemeBasedOn();
				var basedOn = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("BaseExhibitModpackButtonTheme").ProvideValue(context);
				context.ProvideTargetProperty = null;
				theme.BasedOn = (global::Avalonia.Styling.ControlTheme)basedOn;
				theme.TargetType = typeof(global::Polymerium.Avalonia.Controls.ExhibitModpackButton);
				{
					var templateSetter = new global::Avalonia.Styling.Setter();
					context.PushParent(templateSetter);
					templateSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
					{
						var template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
						context.PushParent(template);
						// The template's controls are not built here; the pointer to Build_7 and
						// the current context are captured so the tree is created later, when the
						// template is applied.
						template.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&Build_7, context);
						context.PopParent();
						templateSetter.Value = template;
					}
					context.PopParent();
					theme.Add(templateSetter);
				}
				{
					var style = new global::Avalonia.Styling.Style();
					context.PushParent(style);
					// Matches the Card named Background inside this control's template while the
					// button is under the pointer, and swaps its border brush to the accent
					// interactive brush.
					style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Nesting(null), ":pointerover")), typeof(global::Huskui.Avalonia.Controls.Card)), "Background");
					{
						var setter = new global::Avalonia.Styling.Setter();
						context.PushParent(setter);
						setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BorderBrushProperty;
						context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
						var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlAccentInteractiveBorderBrush").ProvideValue(context);
						context.ProvideTargetProperty = null;
						setter.Value = value;
						context.PopParent();
						style.Add(setter);
					}
					context.PopParent();
					theme.Add(style);
				}
				{
					var style = new global::Avalonia.Styling.Style();
					context.PushParent(style);
					// Same target as the pointer-over style, but for the pressed state, and it
					// replaces the Card's background rather than its border.
					style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Nesting(null), ":pressed")), typeof(global::Huskui.Avalonia.Controls.Card)), "Background");
					{
						var setter = new global::Avalonia.Styling.Setter();
						context.PushParent(setter);
						setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
						context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
						var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("OverlayFullBackgroundBrush").ProvideValue(context);
						context.ProvideTargetProperty = null;
						setter.Value = value;
						context.PopParent();
						style.Add(setter);
					}
					context.PopParent();
					theme.Add(style);
				}
				{
					var style = new global::Avalonia.Styling.Style();
					context.PushParent(style);
					// Applies to the button itself, not a template part, giving it the disabled
					// interactive background.
					style.Selector = global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Nesting(null), ":disabled");
					{
						var setter = new global::Avalonia.Styling.Setter();
						context.PushParent(setter);
						setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
						context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
						var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlDisabledInteractiveBackgroundBrush").ProvideValue(context);
						context.ProvideTargetProperty = null;
						setter.Value = value;
						context.PopParent();
						style.Add(setter);
					}
					context.PopParent();
					theme.Add(style);
				}
				{
					var style = new global::Avalonia.Styling.Style();
					context.PushParent(style);
					// While disabled, the templated Card gets both a disabled background and a
					// disabled border brush, set by the two setters in this one style.
					style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Class(global::Avalonia.Styling.Selectors.Nesting(null), ":disabled")), typeof(global::Huskui.Avalonia.Controls.Card)), "Background");
					{
						var setter = new global::Avalonia.Styling.Setter();
						context.PushParent(setter);
						setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
						context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
						var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlDisabledBackgroundBrush").ProvideValue(context);
						context.ProvideTargetProperty = null;
						setter.Value = value;
						context.PopParent();
						style.Add(setter);
					}
					{
						var setter = new global::Avalonia.Styling.Setter();
						context.PushParent(setter);
						setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.BorderBrushProperty;
						context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
						var value = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlDisabledBorderBrush").ProvideValue(context);
						context.ProvideTargetProperty = null;
						setter.Value = value;
						context.PopParent();
						style.Add(setter);
					}
					context.PopParent();
					theme.Add(style);
				}
				// Pops the theme pushed at the start, leaving the parent stack as it was when the
				// context was created.
				context.PopParent();
				return theme;
			}
		}
	}
}
