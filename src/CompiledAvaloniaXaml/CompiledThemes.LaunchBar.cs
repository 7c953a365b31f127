/*
 * Builds the LaunchBar control theme in one long pass: a corner-radius setter, a clip setter and
 * the template setter, then three state styles that each repaint the background and reposition
 * eight named parts. Every object follows the same cycle: create, push onto the context's parent
 * stack, configure, pop, and only then add to its owner, so each Add happens with the stack back
 * at the owner's level. Many locals are only aliases of one object under owner, target or parent
 * names, so an Add through any alias lands on the same instance. The shared style, setter and
 * nestedSetter variables are reassigned before each reuse.
 */
namespace CompiledAvaloniaXaml
{
    public partial class CompiledThemes
    {
        /// <summary >Polymerium.Avalonia.Controls.LaunchBar</summary>
        private partial class XamlClosure_29
        {
            /// <summary>
            /// Builds the LaunchBar control theme: rounded, clipped corners, a deferred control
            /// template, and one nested style per InstanceState (Idle, Deploying, Running). Each
            /// state style sets the background fill and slides eight named template parts. The
            /// per-state offsets, collected here so a change can be checked against the other
            /// states: Idle has IdleIcon Y0, BuildingIcon Y-64, RunningIcon X64, BuildingText Y-48,
            /// RunningText Y-48, Play Y0, Abort Y48, Dashboard Y48. Deploying has IdleIcon Y-64,
            /// BuildingIcon Y0, RunningIcon X64, BuildingText Y0, RunningText Y-48, Play Y48, Abort
            /// Y0, Dashboard Y48. Running has IdleIcon Y-64, BuildingIcon Y-64, RunningIcon X0,
            /// BuildingText Y-48, RunningText Y0, Play Y48, Abort Y48, Dashboard Y0.
            /// </summary>
            public static unsafe object Build_1(global::System.IServiceProvider serviceProvider)
            {
                // The context keeps a parent stack that markup extensions and type converters read
                // while resolving values. Every PushParent below is matched by a PopParent in
                // reverse order, and the final pop comes just before the return. If the stack is
                // left unbalanced, later lookups see the wrong parent.
                var ctx = CreateContext(serviceProvider);
                // This theme is the only object returned. Everything built below ends up inside
                // it, either as a direct setter or nested under one of the three state styles.
                global::Avalonia.Styling.ControlTheme theme = new global::Avalonia.Styling.ControlTheme();
                var themeParent = theme;
                // The theme stays on the parent stack for the whole build, so resource lookups
                // made while resolving nested values can walk up through it.
                ctx.PushParent(themeParent);
                // The state selectors below compare against LaunchBar.StateProperty, so the theme
                // only works on LaunchBar or a type derived from it.
                themeParent.TargetType = typeof(global::Polymerium.Avalonia.Controls.LaunchBar);
                // rootTheme, cornerOwner and, later, templateOwner, idleOwner, deployingOwner and
                // runningOwner all refer to this same theme. Each of their Add calls therefore
                // puts a child directly on the theme, never on a copy.
                global::Avalonia.Styling.ControlTheme rootTheme = themeParent;
                global::Avalonia.Styling.ControlTheme cornerOwner = themeParent;
                // This setter variable is reused. After the corner setter is added it is pointed
                // at the template setter, then at nested setters, so a later read of setter never
                // refers back to the corner setter.
                global::Avalonia.Styling.Setter setter = new global::Avalonia.Styling.Setter();
                var cornerParent = setter;
                // With the setter on top of the theme, the resource lookup for its value runs with
                // a parent chain of setter, then theme.
                ctx.PushParent(cornerParent);
                cornerParent.Property = global::Avalonia.Controls.Primitives.TemplatedControl.CornerRadiusProperty;
                global::Avalonia.Styling.Setter cornerTarget = cornerParent;
                // "MediumCornerRadius" is resolved once, here, as a static resource and not as a
                // dynamic one. A theme change after load does not update it. A missing key fails
                // while the theme is being built, not when the control renders.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension cornerResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("MediumCornerRadius");
                global::System.IServiceProvider cornerProvider = ctx;
                // ProvideTargetProperty is set only for the ProvideValue call and is cleared right
                // after it. Leaving it set would leak this target into whatever value is resolved
                // next.
                ctx.ProvideTargetProperty = XamlIlHelpers.SetterValue();
                object cornerValue = cornerResource.ProvideValue(cornerProvider);
                ctx.ProvideTargetProperty = null;
                // The value is stored before the setter is popped, and the setter joins the theme
                // only after that pop, when the stack holds just the theme again.
                cornerTarget.Value = cornerValue;
                ctx.PopParent();
                cornerOwner.Add(setter);
                // Clipping to bounds is needed because every state pushes some parts 48 or 64 px
                // outside their slots. The rounded corner radius combined with the clip hides
                // those parts instead of letting them draw over neighbouring controls.
                rootTheme.Add(new global::Avalonia.Styling.Setter
                {
                    Property = global::Avalonia.Visual.ClipToBoundsProperty,
                    Value = true,
                });
                global::Avalonia.Styling.ControlTheme templateOwner = rootTheme;
                // A second setter, for the template. The shared setter variable now means this
                // template setter until the next reassignment, while templateSetter keeps the
                // reference used for the Add below.
                global::Avalonia.Styling.Setter templateSetter = new global::Avalonia.Styling.Setter();
                setter = templateSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty;
                global::Avalonia.Styling.Setter templateTarget = setter;
                // One ControlTemplate is created per build of the theme. Every LaunchBar given
                // this theme receives this same template object, and only its deferred content is
                // produced per control.
                global::Avalonia.Markup.Xaml.Templates.ControlTemplate template = new global::Avalonia.Markup.Xaml.Templates.ControlTemplate();
                var templateParent = template;
                // The template is pushed while its content factory is created, so the factory is
                // handed ctx while the parent chain is template, setter, theme.
                ctx.PushParent(templateParent);
                // Template content is deferred. Build_2 runs each time the template is applied, so
                // every LaunchBar gets its own visual tree. The named parts the selectors below
                // target (PART_Background, PART_IdleIcon and the others) have to exist there with
                // the exact names and types used here, or the matching style simply never applies.
                templateParent.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&Build_2, ctx);
                // The pops run in reverse order of the pushes: the template first, then the
                // setter, once the setter holds the template as its value.
                ctx.PopParent();
                templateTarget.Value = template;
                ctx.PopParent();
                // The template setter joins the theme after the corner and clip setters. All three
                // are plain theme setters that apply whatever State is.
                templateOwner.Add(templateSetter);
                global::Avalonia.Styling.ControlTheme idleOwner = rootTheme;
                // The Idle state style. Like setter, style is a reused variable, so idleRoot,
                // idleStyle and idleBackgroundOwner are what keep hold of this instance after
                // style moves on to the child styles.
                global::Avalonia.Styling.Style style = new global::Avalonia.Styling.Style();
                var idleRoot = style;
                ctx.PushParent(idleRoot);
                // The Idle style applies while State equals InstanceState.Idle. Its nested
                // selectors start with Nesting, so they only reach parts inside this control's own
                // template.
                idleRoot.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.Nesting(null), global::Polymerium.Avalonia.Controls.LaunchBar.StateProperty, global::TridentCore.Abstractions.InstanceState.Idle);
                global::Avalonia.Styling.Style idleStyle = idleRoot;
                global::Avalonia.Styling.Style idleBackgroundOwner = idleRoot;
                // The background child of Idle. It is pushed on top of the Idle style, so while it
                // is configured the parent chain is background style, Idle style, theme.
                global::Avalonia.Styling.Style idleBackground = new global::Avalonia.Styling.Style();
                style = idleBackground;
                ctx.PushParent(style);
                // This matches only a Rectangle named PART_Background inside the template.
                // Changing either the element type or the name in the template silently drops the
                // fill.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Shapes.Rectangle)), "PART_Background");
                global::Avalonia.Styling.Style idleBackgroundTarget = style;
                // The fill setter. Both setter and nestedSetter now point at it. Deploying and
                // Running later reassign nestedSetter for their own setters, so this Idle setter
                // is never touched again.
                global::Avalonia.Styling.Setter nestedSetter = new global::Avalonia.Styling.Setter();
                setter = nestedSetter;
                ctx.PushParent(setter);
                // Fill is a Shape property. It reaches PART_Background only because the selector
                // above accepts a Rectangle, which is a Shape.
                setter.Property = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                global::Avalonia.Styling.Setter idleFillTarget = setter;
                // The idle background is a static tiled pattern. Unlike Deploying and Running, no
                // animation is attached to it.
                global::Avalonia.Media.VisualBrush idleBrush = new global::Avalonia.Media.VisualBrush();
                global::Avalonia.Media.VisualBrush idleBrushParent = idleBrush;
                // The brush is pushed so that the image created inside it resolves with the brush
                // as its nearest parent.
                ctx.PushParent(idleBrushParent);
                global::Avalonia.Media.VisualBrush idleBrushTarget = idleBrushParent;
                // Tile geometry: a 250x250 destination rectangle taken from a 250x250 source,
                // repeated with FlipXY, so neighbouring tiles are mirrored copies. The 250 here,
                // the image size and the animation distances in the other states all use the same
                // value and have to change together.
                idleBrushTarget.SetValue(global::Avalonia.Media.TileBrush.DestinationRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                // Source and destination use the same 250x250 rectangle, so one tile shows the
                // whole source area at a scale of 1, with nothing cropped on the source side.
                idleBrushTarget.SetValue(global::Avalonia.Media.TileBrush.SourceRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                // UniformToFill scales the tile content to cover the destination while keeping its
                // aspect ratio. A 250x250 image going into a 250x250 rectangle gives a scale
                // factor of 1.
                idleBrushTarget.SetValue(global::Avalonia.Media.TileBrush.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                // FlipXY mirrors alternate tiles on both axes. The tile to the right is flipped
                // horizontally, the one below is flipped vertically, and the diagonal one is
                // flipped both ways.
                idleBrushTarget.SetValue(global::Avalonia.Media.TileBrush.TileModeProperty,
                                global::Avalonia.Media.TileMode.FlipXY,
                                global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Media.VisualBrush idleBrushOwner = idleBrushTarget;
                // The property is read into a local only to serve as the key in the SetValue that
                // attaches the image to the brush.
                global::Avalonia.StyledProperty<global::Avalonia.Visual> idleVisualProperty = global::Avalonia.Media.VisualBrush.VisualProperty;
                // BeginInit comes before any property is set on the image, and EndInit after the
                // last one, so the image finishes initialising only once its size, source and
                // stretch are all in place.
                global::Avalonia.Controls.Image idleImage = new global::Avalonia.Controls.Image();
                global::Avalonia.Controls.Image idleImageRef = idleImage;
                ((global::System.ComponentModel.ISupportInitialize)idleImage).BeginInit();
                // The image is attached as the brush visual before its own properties are set.
                // This is fine because initialisation stays open until EndInit.
                idleBrushOwner.SetValue(idleVisualProperty, idleImageRef, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Image idleImageInit = idleImageRef;
                global::Avalonia.Controls.Image idleImageParent = idleImageInit;
                // The image is pushed while its properties are set, so the bitmap converter below
                // gets a context whose parent chain runs image, brush, setter, background style,
                // Idle style, theme.
                ctx.PushParent(idleImageParent);
                global::Avalonia.Controls.Image idleImageTarget = idleImageParent;
                // The 250x250 image size matches the tile rectangles above, so one image fills
                // exactly one tile.
                idleImageTarget.SetValue(global::Avalonia.Layout.Layoutable.WidthProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                idleImageTarget.SetValue(global::Avalonia.Layout.Layoutable.HeightProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                // The bitmap path is resolved from the application's assets when the theme is
                // built. A missing file fails at that point.
                idleImageTarget.SetValue(global::Avalonia.Controls.Image.SourceProperty,
                                (global::Avalonia.Media.IImage)new global::Avalonia.Markup.Xaml.Converters.BitmapTypeConverter().ConvertFrom(
                                        ctx,
                                        global::System.Globalization.CultureInfo.InvariantCulture,
                                         "/Assets/Images/Patterns/Blue_Icons.png"),
                                global::Avalonia.Data.BindingPriority.Template);
                // The image also uses UniformToFill. A bitmap that is not square is scaled,
                // keeping its proportions, until it covers the whole 250x250 box.
                idleImageTarget.SetValue(global::Avalonia.Controls.Image.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                // Unwinding runs in this order: pop the image, end its initialisation, pop the
                // brush, store the brush in the fill setter, pop the setter, add it to the
                // background style, pop that style, and add it to Idle.
                ctx.PopParent();
                ((global::System.ComponentModel.ISupportInitialize)idleImageInit).EndInit();
                ctx.PopParent();
                idleFillTarget.Value = idleBrush;
                ctx.PopParent();
                idleBackgroundTarget.Add(nestedSetter);
                ctx.PopParent();
                // The background style is added to Idle first. The eight part styles follow it,
                // and all three states add them in the same order.
                idleBackgroundOwner.Add(idleBackground);
                global::Avalonia.Styling.Style idleIdleIconOwner = idleStyle;
                global::Avalonia.Styling.Style idleIdleIcon = new global::Avalonia.Styling.Style();
                style = idleIdleIcon;
                // Each part style repeats one cycle: a new child style, a push, a selector by type
                // and name inside the template, a RenderTransform setter pushed and popped, then
                // the style popped and added to its state style.
                ctx.PushParent(style);
                // Idle: the idle icon rests at its slot (Y0). The building icon sits 64 px above
                // (Y-64), and the running icon sits 64 px to the right (X64), so clipping hides
                // both.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_IdleIcon");
                global::Avalonia.Styling.Style idleIdleIconTarget = style;
                global::Avalonia.Styling.Setter idleIdleIconSetter = new global::Avalonia.Styling.Setter();
                setter = idleIdleIconSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // TransformConverter parses the CSS-like text into a transform. The explicit zero
                // means Idle sets a value for this part as well, instead of leaving it at whatever
                // the template gives it.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                idleIdleIconTarget.Add(idleIdleIconSetter);
                ctx.PopParent();
                idleIdleIconOwner.Add(idleIdleIcon);
                global::Avalonia.Styling.Style idleBuildingIconOwner = idleStyle;
                global::Avalonia.Styling.Style idleBuildingIcon = new global::Avalonia.Styling.Style();
                style = idleBuildingIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_BuildingIcon");
                global::Avalonia.Styling.Style idleBuildingIconTarget = style;
                global::Avalonia.Styling.Setter idleBuildingIconSetter = new global::Avalonia.Styling.Setter();
                setter = idleBuildingIconSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // Icons are moved 64 px while captions and buttons are moved 48 px. The two
                // distances are independent, so changing one does not require changing the other.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-64px)");
                ctx.PopParent();
                idleBuildingIconTarget.Add(idleBuildingIconSetter);
                ctx.PopParent();
                idleBuildingIconOwner.Add(idleBuildingIcon);
                global::Avalonia.Styling.Style idleRunningIconOwner = idleStyle;
                global::Avalonia.Styling.Style idleRunningIcon = new global::Avalonia.Styling.Style();
                style = idleRunningIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_RunningIcon");
                global::Avalonia.Styling.Style idleRunningIconTarget = style;
                global::Avalonia.Styling.Setter idleRunningIconSetter = new global::Avalonia.Styling.Setter();
                setter = idleRunningIconSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // This is translateX, not translateY. The running icon is hidden sideways in Idle
                // and Deploying and comes back along X in Running, while every other part moves
                // only along Y.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateX(64px)");
                ctx.PopParent();
                idleRunningIconTarget.Add(idleRunningIconSetter);
                ctx.PopParent();
                idleRunningIconOwner.Add(idleRunningIcon);
                global::Avalonia.Styling.Style idleBuildingTextOwner = idleStyle;
                global::Avalonia.Styling.Style idleBuildingText = new global::Avalonia.Styling.Style();
                style = idleBuildingText;
                ctx.PushParent(style);
                // Both status captions are lifted 48 px while idle, leaving no caption visible.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_BuildingText");
                global::Avalonia.Styling.Style idleBuildingTextTarget = style;
                global::Avalonia.Styling.Setter idleBuildingTextSetter = new global::Avalonia.Styling.Setter();
                setter = idleBuildingTextSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // TextBlock is part of the selector, so a caption element of any other type named
                // PART_BuildingText would not be matched.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-48px)");
                ctx.PopParent();
                idleBuildingTextTarget.Add(idleBuildingTextSetter);
                ctx.PopParent();
                idleBuildingTextOwner.Add(idleBuildingText);
                global::Avalonia.Styling.Style idleRunningTextOwner = idleStyle;
                global::Avalonia.Styling.Style idleRunningText = new global::Avalonia.Styling.Style();
                style = idleRunningText;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_RunningText");
                global::Avalonia.Styling.Style idleRunningTextTarget = style;
                global::Avalonia.Styling.Setter idleRunningTextSetter = new global::Avalonia.Styling.Setter();
                setter = idleRunningTextSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-48px)");
                ctx.PopParent();
                idleRunningTextTarget.Add(idleRunningTextSetter);
                ctx.PopParent();
                idleRunningTextOwner.Add(idleRunningText);
                global::Avalonia.Styling.Style idlePlayButtonOwner = idleStyle;
                global::Avalonia.Styling.Style idlePlayButton = new global::Avalonia.Styling.Style();
                style = idlePlayButton;
                ctx.PushParent(style);
                // Idle shows only the play button at Y0. Abort and dashboard are pushed 48 px
                // down, out of the clipped area.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_PlayButton");
                global::Avalonia.Styling.Style idlePlayButtonTarget = style;
                global::Avalonia.Styling.Setter idlePlayButtonSetter = new global::Avalonia.Styling.Setter();
                setter = idlePlayButtonSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // Play at Y0 here pairs with play at Y48 in both Deploying and Running, so this is
                // the only state where the play button sits in its slot.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                idlePlayButtonTarget.Add(idlePlayButtonSetter);
                ctx.PopParent();
                idlePlayButtonOwner.Add(idlePlayButton);
                global::Avalonia.Styling.Style idleAbortButtonOwner = idleStyle;
                global::Avalonia.Styling.Style idleAbortButton = new global::Avalonia.Styling.Style();
                style = idleAbortButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_AbortButton");
                global::Avalonia.Styling.Style idleAbortButtonTarget = style;
                global::Avalonia.Styling.Setter idleAbortButtonSetter = new global::Avalonia.Styling.Setter();
                setter = idleAbortButtonSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // A positive value moves the part down. The buttons leave downward, the opposite
                // direction from the captions, which use -48.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                idleAbortButtonTarget.Add(idleAbortButtonSetter);
                ctx.PopParent();
                idleAbortButtonOwner.Add(idleAbortButton);
                // The dashboard style is added through idleStyle directly rather than through an
                // owner alias. The effect is the same, and it stays under the Idle state selector.
                global::Avalonia.Styling.Style idleDashboardButton = new global::Avalonia.Styling.Style();
                style = idleDashboardButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_DashboardButton");
                global::Avalonia.Styling.Style idleDashboardButtonTarget = style;
                global::Avalonia.Styling.Setter idleDashboardButtonSetter = new global::Avalonia.Styling.Setter();
                setter = idleDashboardButtonSetter;
                ctx.PushParent(setter);
                setter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The dashboard button uses the same +48 as the abort button, so both are out of
                // view together while idle.
                setter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                idleDashboardButtonTarget.Add(idleDashboardButtonSetter);
                ctx.PopParent();
                // This closes the Idle state. It has to be added before the pop that follows so
                // that its nesting stays under the theme.
                idleStyle.Add(idleDashboardButton);
                // This pop removes the Idle style from the stack, after which Idle is attached to
                // the theme through idleOwner.
                ctx.PopParent();
                idleOwner.Add(idleRoot);
                global::Avalonia.Styling.ControlTheme deployingOwner = rootTheme;
                // The Deploying style follows Idle's layout. It differs in the animation on its
                // background, its pattern image and the offsets given to the parts.
                global::Avalonia.Styling.Style deployingRoot = new global::Avalonia.Styling.Style();
                style = deployingRoot;
                ctx.PushParent(style);
                // The Deploying style applies while State equals InstanceState.Deploying.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.Nesting(null)
                                                                               ,global::Polymerium.Avalonia.Controls.LaunchBar.StateProperty, global::TridentCore.Abstractions.InstanceState.Deploying);
                global::Avalonia.Styling.Style deployingStyle = style;
                // deployingStyle and deployingBackgroundOwner keep hold of the Deploying style,
                // because style itself moves on to the background child next.
                global::Avalonia.Styling.Style deployingBackgroundOwner = style;
                global::Avalonia.Styling.Style deployingBackground = new global::Avalonia.Styling.Style();
                style = deployingBackground;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Shapes.Rectangle)), "PART_Background");
                global::Avalonia.Styling.Style deployingBackgroundTarget = style;
                // Animations on this style run only while both the Deploying selector and the
                // PART_Background match, so they start and stop with the state.
                global::System.Collections.Generic.IList<global::Avalonia.Animation.IAnimation> deployingAnimations = style.Animations;
                global::Avalonia.Animation.Animation deployingAnimation = new global::Avalonia.Animation.Animation
                {
                    // Duration is 50,000,000 ticks. At 100 ns per tick that is 5 s for each pass,
                    // and the animation repeats without end.
                    IterationCount = global::Avalonia.Animation.IterationCount.Infinite,
                    Duration = global::System.TimeSpan.FromTicks(50000000L),
                    Children =
                    {
                        new global::Avalonia.Animation.KeyFrame
                        {
                            // The cue text is parsed with the invariant culture, so "0%" reads the
                            // same whatever the user's locale is.
                            Cue = global::Avalonia.Animation.Cue.Parse("0%", global::System.Globalization.CultureInfo.InvariantCulture),
                            Setters =
                            {
                                new global::Avalonia.Styling.Setter
                                {
                                    // The keyframes drive TranslateTransform.X and Y, so they move
                                    // the background only where PART_Background has a translate
                                    // render transform that exposes those properties.
                                    Property = global::Avalonia.Media.TranslateTransform.XProperty,
                                    Value = 0d,
                                },
                                new global::Avalonia.Styling.Setter
                                {
                                    // Both axes are reset to 0 at the start of each pass. Every 5
                                    // s the pattern therefore returns from (250, -250) to its
                                    // starting offset.
                                    Property = global::Avalonia.Media.TranslateTransform.YProperty,
                                    Value = 0d,
                                },
                            },
                        },
                        new global::Avalonia.Animation.KeyFrame
                        {
                            Cue = global::Avalonia.Animation.Cue.Parse("100%", global::System.Globalization.CultureInfo.InvariantCulture),
                            Setters =
                            {
                                new global::Avalonia.Styling.Setter
                                {
                                    // Over one pass the pattern moves +250 in X and -250 in Y, a
                                    // diagonal shift of one tile (250, the same as the tile size).
                                    // Over 5 s that is 50 px/s on each axis.
                                    Property = global::Avalonia.Media.TranslateTransform.XProperty,
                                    Value = 250d,
                                },
                                new global::Avalonia.Styling.Setter
                                {
                                    Property = global::Avalonia.Media.TranslateTransform.YProperty,
                                    Value = -250d,
                                },
                            },
                        },
                    },
                };
                // The animation is added before the fill setter is built. Animations and setters
                // sit in separate collections of the style, so this order does not affect either.
                deployingAnimations.Add(deployingAnimation);
                // A fresh setter for the Deploying fill. Both setter and nestedSetter point at it,
                // leaving the Idle fill setter built earlier untouched.
                setter = new global::Avalonia.Styling.Setter();
                nestedSetter = setter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                global::Avalonia.Styling.Setter deployingFillTarget = nestedSetter;
                // Same tile layout as Idle (250x250, FlipXY, UniformToFill), with a different
                // pattern image.
                global::Avalonia.Media.VisualBrush deployingBrush = new global::Avalonia.Media.VisualBrush();
                global::Avalonia.Media.VisualBrush deployingBrushParent = deployingBrush;
                ctx.PushParent(deployingBrushParent);
                global::Avalonia.Media.VisualBrush deployingBrushTarget = deployingBrushParent;
                deployingBrushTarget.SetValue(global::Avalonia.Media.TileBrush.DestinationRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                deployingBrushTarget.SetValue(global::Avalonia.Media.TileBrush.SourceRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                deployingBrushTarget.SetValue(global::Avalonia.Media.TileBrush.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                deployingBrushTarget.SetValue(global::Avalonia.Media.TileBrush.TileModeProperty,
                                global::Avalonia.Media.TileMode.FlipXY,
                                global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Media.VisualBrush deployingBrushOwner = deployingBrushTarget;
                global::Avalonia.StyledProperty<global::Avalonia.Visual> deployingVisualProperty = global::Avalonia.Media.VisualBrush.VisualProperty;
                global::Avalonia.Controls.Image deployingImage = new global::Avalonia.Controls.Image();
                global::Avalonia.Controls.Image deployingImageRef = deployingImage;
                ((global::System.ComponentModel.ISupportInitialize)deployingImage).BeginInit();
                // As in Idle, the image becomes the brush visual while its initialisation is still
                // open, and EndInit comes only after its size, source and stretch are set.
                deployingBrushOwner.SetValue(deployingVisualProperty, deployingImageRef, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Image deployingImageInit = deployingImageRef;
                global::Avalonia.Controls.Image deployingImageParent = deployingImageInit;
                ctx.PushParent(deployingImageParent);
                global::Avalonia.Controls.Image deployingImageTarget = deployingImageParent;
                deployingImageTarget.SetValue(global::Avalonia.Layout.Layoutable.WidthProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                deployingImageTarget.SetValue(global::Avalonia.Layout.Layoutable.HeightProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                // Only the bitmap path differs from the Idle brush. Size, stretch and tiling are
                // identical, so the earlier note about changing 250 everywhere applies here too.
                deployingImageTarget.SetValue(global::Avalonia.Controls.Image.SourceProperty,
                                (global::Avalonia.Media.IImage)new global::Avalonia.Markup.Xaml.Converters.BitmapTypeConverter().ConvertFrom(
                                        ctx,
                                        global::System.Globalization.CultureInfo.InvariantCulture,
                                         "/Assets/Images/Patterns/Yellow_Icons.png"),
                                global::Avalonia.Data.BindingPriority.Template);
                deployingImageTarget.SetValue(global::Avalonia.Controls.Image.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                ctx.PopParent();
                ((global::System.ComponentModel.ISupportInitialize)deployingImageInit).EndInit();
                ctx.PopParent();
                // The Deploying brush is its own object. Editing it affects only the Deploying
                // fill, not Idle or Running.
                deployingFillTarget.Value = deployingBrush;
                ctx.PopParent();
                deployingBackgroundTarget.Add(nestedSetter);
                ctx.PopParent();
                // As in Idle, the background style is attached to the state style before any part
                // styles.
                deployingBackgroundOwner.Add(deployingBackground);
                global::Avalonia.Styling.Style deployingIdleIconOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingIdleIcon = new global::Avalonia.Styling.Style();
                style = deployingIdleIcon;
                ctx.PushParent(style);
                // Deploying: the idle icon is pushed 64 px up, out of view, and the building icon
                // drops into its slot (Y0). The running icon stays 64 px to the right.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_IdleIcon");
                global::Avalonia.Styling.Style deployingIdleIconTarget = style;
                global::Avalonia.Styling.Setter deployingIdleIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingIdleIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // A negative Y moves the part up. The idle icon leaves upward while deploying, by
                // the same 64 px the building icon was hidden by while idle.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-64px)");
                ctx.PopParent();
                deployingIdleIconTarget.Add(deployingIdleIconSetter);
                ctx.PopParent();
                deployingIdleIconOwner.Add(deployingIdleIcon);
                global::Avalonia.Styling.Style deployingBuildingIconOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingBuildingIcon = new global::Avalonia.Styling.Style();
                style = deployingBuildingIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_BuildingIcon");
                global::Avalonia.Styling.Style deployingBuildingIconTarget = style;
                global::Avalonia.Styling.Setter deployingBuildingIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingBuildingIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // Deploying is the only state where the building icon is at Y0. Idle and Running
                // both give it -64.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                deployingBuildingIconTarget.Add(deployingBuildingIconSetter);
                ctx.PopParent();
                deployingBuildingIconOwner.Add(deployingBuildingIcon);
                global::Avalonia.Styling.Style deployingRunningIconOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingRunningIcon = new global::Avalonia.Styling.Style();
                style = deployingRunningIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_RunningIcon");
                global::Avalonia.Styling.Style deployingRunningIconTarget = style;
                global::Avalonia.Styling.Setter deployingRunningIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingRunningIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // Unchanged from Idle: X64 keeps the running icon off to the side until State
                // becomes Running.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateX(64px)");
                ctx.PopParent();
                deployingRunningIconTarget.Add(deployingRunningIconSetter);
                ctx.PopParent();
                deployingRunningIconOwner.Add(deployingRunningIcon);
                global::Avalonia.Styling.Style deployingBuildingTextOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingBuildingText = new global::Avalonia.Styling.Style();
                style = deployingBuildingText;
                ctx.PushParent(style);
                // Only the building caption shows while deploying. The running caption stays 48 px
                // up.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_BuildingText");
                global::Avalonia.Styling.Style deployingBuildingTextTarget = style;
                global::Avalonia.Styling.Setter deployingBuildingTextSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingBuildingTextSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The building caption is at Y0 only in Deploying. The other two states lift it by
                // 48.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                deployingBuildingTextTarget.Add(deployingBuildingTextSetter);
                ctx.PopParent();
                deployingBuildingTextOwner.Add(deployingBuildingText);
                global::Avalonia.Styling.Style deployingRunningTextOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingRunningText = new global::Avalonia.Styling.Style();
                style = deployingRunningText;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_RunningText");
                global::Avalonia.Styling.Style deployingRunningTextTarget = style;
                global::Avalonia.Styling.Setter deployingRunningTextSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingRunningTextSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The running caption keeps the -48 it has in Idle.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-48px)");
                ctx.PopParent();
                deployingRunningTextTarget.Add(deployingRunningTextSetter);
                ctx.PopParent();
                deployingRunningTextOwner.Add(deployingRunningText);
                global::Avalonia.Styling.Style deployingPlayButtonOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingPlayButton = new global::Avalonia.Styling.Style();
                style = deployingPlayButton;
                ctx.PushParent(style);
                // While deploying, the play button drops 48 px out of view and the abort button
                // rises to Y0. The dashboard button stays hidden.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_PlayButton");
                global::Avalonia.Styling.Style deployingPlayButtonTarget = style;
                global::Avalonia.Styling.Setter deployingPlayButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingPlayButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // +48 puts the play button below its slot. Running uses the same value, so play is
                // visible only in Idle.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                deployingPlayButtonTarget.Add(deployingPlayButtonSetter);
                ctx.PopParent();
                deployingPlayButtonOwner.Add(deployingPlayButton);
                global::Avalonia.Styling.Style deployingAbortButtonOwner = deployingStyle;
                global::Avalonia.Styling.Style deployingAbortButton = new global::Avalonia.Styling.Style();
                style = deployingAbortButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_AbortButton");
                global::Avalonia.Styling.Style deployingAbortButtonTarget = style;
                global::Avalonia.Styling.Setter deployingAbortButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingAbortButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The abort button is at Y0 only in Deploying. Idle and Running both push it 48 px
                // down.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                deployingAbortButtonTarget.Add(deployingAbortButtonSetter);
                ctx.PopParent();
                deployingAbortButtonOwner.Add(deployingAbortButton);
                global::Avalonia.Styling.Style deployingDashboardButton = new global::Avalonia.Styling.Style();
                style = deployingDashboardButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_DashboardButton");
                global::Avalonia.Styling.Style deployingDashboardButtonTarget = style;
                global::Avalonia.Styling.Setter deployingDashboardButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = deployingDashboardButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The dashboard button stays at +48 here, as in Idle.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                deployingDashboardButtonTarget.Add(deployingDashboardButtonSetter);
                ctx.PopParent();
                // As with Idle, the last part style is added directly through deployingStyle.
                deployingStyle.Add(deployingDashboardButton);
                ctx.PopParent();
                // After the pop above, the Deploying style joins the theme as its second state
                // style, beside Idle.
                deployingOwner.Add(deployingRoot);
                global::Avalonia.Styling.ControlTheme runningOwner = rootTheme;
                // The Running style, the third and last state style, built with the same cycle as
                // the other two.
                global::Avalonia.Styling.Style runningRoot = new global::Avalonia.Styling.Style();
                style = runningRoot;
                ctx.PushParent(style);
                // The Running style applies while State equals InstanceState.Running.
                style.Selector = global::Avalonia.Styling.Selectors.PropertyEquals(global::Avalonia.Styling.Selectors.Nesting(null)
                                                                               ,global::Polymerium.Avalonia.Controls.LaunchBar.StateProperty, global::TridentCore.Abstractions.InstanceState.Running);
                global::Avalonia.Styling.Style runningStyle = style;
                global::Avalonia.Styling.Style runningBackgroundOwner = style;
                global::Avalonia.Styling.Style runningBackground = new global::Avalonia.Styling.Style();
                style = runningBackground;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Shapes.Rectangle)), "PART_Background");
                global::Avalonia.Styling.Style runningBackgroundTarget = style;
                // This is the Animations list of the Running background style, separate from the
                // list on the Deploying background style, so the two animations never share a
                // collection.
                global::System.Collections.Generic.IList<global::Avalonia.Animation.IAnimation> runningAnimations = style.Animations;
                global::Avalonia.Animation.Animation runningAnimation = new global::Avalonia.Animation.Animation
                {
                    // Duration is 100,000,000 ticks, which is 10 s for each pass: twice as long as
                    // the Deploying pass and repeating without end.
                    IterationCount = global::Avalonia.Animation.IterationCount.Infinite,
                    Duration = global::System.TimeSpan.FromTicks(100000000L),
                    Children =
                    {
                        new global::Avalonia.Animation.KeyFrame
                        {
                            // Running uses the same start point as Deploying: X and Y are both 0
                            // at the beginning of each pass.
                            Cue = global::Avalonia.Animation.Cue.Parse("0%", global::System.Globalization.CultureInfo.InvariantCulture),
                            Setters =
                            {
                                new global::Avalonia.Styling.Setter
                                {
                                    Property = global::Avalonia.Media.TranslateTransform.XProperty,
                                    Value = 0d,
                                },
                                new global::Avalonia.Styling.Setter
                                {
                                    Property = global::Avalonia.Media.TranslateTransform.YProperty,
                                    Value = 0d,
                                },
                            },
                        },
                        new global::Avalonia.Animation.KeyFrame
                        {
                            // The 100% keyframe sets only X, to -250 (one tile to the left, 25
                            // px/s). Y is pinned to 0 only at the 0% keyframe, so this scroll is
                            // horizontal.
                            Cue = global::Avalonia.Animation.Cue.Parse("100%", global::System.Globalization.CultureInfo.InvariantCulture),
                            Setters =
                            {
                                new global::Avalonia.Styling.Setter
                                {
                                    // -250 moves the pattern to the left. After each 10 s pass the
                                    // animation starts again from X 0.
                                    Property = global::Avalonia.Media.TranslateTransform.XProperty,
                                    Value = -250d,
                                },
                            },
                        },
                    },
                };
                // As in Deploying, the animation is added to the background style before its fill
                // setter is built.
                runningAnimations.Add(runningAnimation);
                setter = new global::Avalonia.Styling.Setter();
                nestedSetter = setter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                global::Avalonia.Styling.Setter runningFillTarget = nestedSetter;
                // A third, separate VisualBrush with the same 250x250, UniformToFill, FlipXY
                // tiling as the other two.
                global::Avalonia.Media.VisualBrush runningBrush = new global::Avalonia.Media.VisualBrush();
                global::Avalonia.Media.VisualBrush runningBrushParent = runningBrush;
                ctx.PushParent(runningBrushParent);
                global::Avalonia.Media.VisualBrush runningBrushTarget = runningBrushParent;
                runningBrushTarget.SetValue(global::Avalonia.Media.TileBrush.DestinationRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                runningBrushTarget.SetValue(global::Avalonia.Media.TileBrush.SourceRectProperty,
                                global::Avalonia.RelativeRect.Parse("0,0,250,250"),
                                global::Avalonia.Data.BindingPriority.Template);
                runningBrushTarget.SetValue(global::Avalonia.Media.TileBrush.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                runningBrushTarget.SetValue(global::Avalonia.Media.TileBrush.TileModeProperty,
                                global::Avalonia.Media.TileMode.FlipXY,
                                global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Media.VisualBrush runningBrushOwner = runningBrushTarget;
                global::Avalonia.StyledProperty<global::Avalonia.Visual> runningVisualProperty = global::Avalonia.Media.VisualBrush.VisualProperty;
                global::Avalonia.Controls.Image runningImage = new global::Avalonia.Controls.Image();
                global::Avalonia.Controls.Image runningImageRef = runningImage;
                ((global::System.ComponentModel.ISupportInitialize)runningImage).BeginInit();
                runningBrushOwner.SetValue(runningVisualProperty, runningImageRef, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Image runningImageInit = runningImageRef;
                global::Avalonia.Controls.Image runningImageParent = runningImageInit;
                ctx.PushParent(runningImageParent);
                global::Avalonia.Controls.Image runningImageTarget = runningImageParent;
                // Same 250x250 size as the images of the other states, matching the tile
                // rectangles set just above.
                runningImageTarget.SetValue(global::Avalonia.Layout.Layoutable.WidthProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                runningImageTarget.SetValue(global::Avalonia.Layout.Layoutable.HeightProperty,
                                250d,
                                global::Avalonia.Data.BindingPriority.Template);
                // Same tile layout as the other states, with the running pattern image.
                runningImageTarget.SetValue(global::Avalonia.Controls.Image.SourceProperty,
                                (global::Avalonia.Media.IImage)new global::Avalonia.Markup.Xaml.Converters.BitmapTypeConverter().ConvertFrom(
                                        ctx,
                                        global::System.Globalization.CultureInfo.InvariantCulture,
                                         "/Assets/Images/Patterns/Green_Icons.png"),
                                global::Avalonia.Data.BindingPriority.Template);
                runningImageTarget.SetValue(global::Avalonia.Controls.Image.StretchProperty,
                                global::Avalonia.Media.Stretch.UniformToFill,
                                global::Avalonia.Data.BindingPriority.Template);
                ctx.PopParent();
                ((global::System.ComponentModel.ISupportInitialize)runningImageInit).EndInit();
                ctx.PopParent();
                // The Running fill setter receives its brush only after the image and brush have
                // been finished and popped.
                runningFillTarget.Value = runningBrush;
                ctx.PopParent();
                runningBackgroundTarget.Add(nestedSetter);
                ctx.PopParent();
                // As in the other states, the background style is attached first and the part
                // styles follow.
                runningBackgroundOwner.Add(runningBackground);
                global::Avalonia.Styling.Style runningIdleIconOwner = runningStyle;
                global::Avalonia.Styling.Style runningIdleIcon = new global::Avalonia.Styling.Style();
                style = runningIdleIcon;
                ctx.PushParent(style);
                // Running: the idle and building icons are both 64 px up, and the running icon
                // slides in from X64 to X0. It is the only part that moves horizontally.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_IdleIcon");
                global::Avalonia.Styling.Style runningIdleIconTarget = style;
                global::Avalonia.Styling.Setter runningIdleIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningIdleIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The idle icon is at -64, the same as in Deploying.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-64px)");
                ctx.PopParent();
                runningIdleIconTarget.Add(runningIdleIconSetter);
                ctx.PopParent();
                runningIdleIconOwner.Add(runningIdleIcon);
                global::Avalonia.Styling.Style runningBuildingIconOwner = runningStyle;
                global::Avalonia.Styling.Style runningBuildingIcon = new global::Avalonia.Styling.Style();
                style = runningBuildingIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_BuildingIcon");
                global::Avalonia.Styling.Style runningBuildingIconTarget = style;
                global::Avalonia.Styling.Setter runningBuildingIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningBuildingIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The building icon goes back to -64, its Idle value.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-64px)");
                ctx.PopParent();
                runningBuildingIconTarget.Add(runningBuildingIconSetter);
                ctx.PopParent();
                runningBuildingIconOwner.Add(runningBuildingIcon);
                global::Avalonia.Styling.Style runningRunningIconOwner = runningStyle;
                global::Avalonia.Styling.Style runningRunningIcon = new global::Avalonia.Styling.Style();
                style = runningRunningIcon;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::FluentIcons.Avalonia.SymbolIcon)), "PART_RunningIcon");
                global::Avalonia.Styling.Style runningRunningIconTarget = style;
                global::Avalonia.Styling.Setter runningRunningIconSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningRunningIconSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // X0 is the only value in any state that brings the running icon into view.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateX(0px)");
                ctx.PopParent();
                runningRunningIconTarget.Add(runningRunningIconSetter);
                ctx.PopParent();
                runningRunningIconOwner.Add(runningRunningIcon);
                global::Avalonia.Styling.Style runningBuildingTextOwner = runningStyle;
                global::Avalonia.Styling.Style runningBuildingText = new global::Avalonia.Styling.Style();
                style = runningBuildingText;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_BuildingText");
                global::Avalonia.Styling.Style runningBuildingTextTarget = style;
                global::Avalonia.Styling.Setter runningBuildingTextSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningBuildingTextSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // -48 again. Only Deploying shows the building caption.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(-48px)");
                ctx.PopParent();
                runningBuildingTextTarget.Add(runningBuildingTextSetter);
                ctx.PopParent();
                runningBuildingTextOwner.Add(runningBuildingText);
                global::Avalonia.Styling.Style runningRunningTextOwner = runningStyle;
                global::Avalonia.Styling.Style runningRunningText = new global::Avalonia.Styling.Style();
                style = runningRunningText;
                ctx.PushParent(style);
                // Only the running caption shows (Y0). The building caption goes back up 48 px.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.TextBlock)), "PART_RunningText");
                global::Avalonia.Styling.Style runningRunningTextTarget = style;
                global::Avalonia.Styling.Setter runningRunningTextSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningRunningTextSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // Running is the only state that puts the running caption at Y0.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                runningRunningTextTarget.Add(runningRunningTextSetter);
                ctx.PopParent();
                runningRunningTextOwner.Add(runningRunningText);
                global::Avalonia.Styling.Style runningPlayButtonOwner = runningStyle;
                global::Avalonia.Styling.Style runningPlayButton = new global::Avalonia.Styling.Style();
                style = runningPlayButton;
                ctx.PushParent(style);
                // While running, play and abort are both 48 px down and the dashboard button takes
                // the slot at Y0.
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_PlayButton");
                global::Avalonia.Styling.Style runningPlayButtonTarget = style;
                global::Avalonia.Styling.Setter runningPlayButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningPlayButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The play button stays at +48, as in Deploying.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                runningPlayButtonTarget.Add(runningPlayButtonSetter);
                ctx.PopParent();
                runningPlayButtonOwner.Add(runningPlayButton);
                global::Avalonia.Styling.Style runningAbortButtonOwner = runningStyle;
                global::Avalonia.Styling.Style runningAbortButton = new global::Avalonia.Styling.Style();
                style = runningAbortButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_AbortButton");
                global::Avalonia.Styling.Style runningAbortButtonTarget = style;
                global::Avalonia.Styling.Setter runningAbortButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningAbortButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The abort button returns to +48, its Idle value.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(48px)");
                ctx.PopParent();
                runningAbortButtonTarget.Add(runningAbortButtonSetter);
                ctx.PopParent();
                runningAbortButtonOwner.Add(runningAbortButton);
                global::Avalonia.Styling.Style runningDashboardButton = new global::Avalonia.Styling.Style();
                style = runningDashboardButton;
                ctx.PushParent(style);
                style.Selector = global::Avalonia.Styling.Selectors.Name(global::Avalonia.Styling.Selectors.OfType(global::Avalonia.Styling.Selectors.Template(global::Avalonia.Styling.Selectors.Nesting(null))
                                                                               ,typeof(global::Avalonia.Controls.Button)), "PART_DashboardButton");
                global::Avalonia.Styling.Style runningDashboardButtonTarget = style;
                global::Avalonia.Styling.Setter runningDashboardButtonSetter = new global::Avalonia.Styling.Setter();
                nestedSetter = runningDashboardButtonSetter;
                ctx.PushParent(nestedSetter);
                nestedSetter.Property = global::Avalonia.Visual.RenderTransformProperty;
                // The dashboard button is at Y0 only in Running. Idle and Deploying both keep it
                // at +48.
                nestedSetter.Value = (global::Avalonia.Media.ITransform)new global::Avalonia.Media.TransformConverter().ConvertFrom(
                        ctx,
                        global::System.Globalization.CultureInfo.InvariantCulture,
                         "translateY(0px)");
                ctx.PopParent();
                runningDashboardButtonTarget.Add(runningDashboardButtonSetter);
                ctx.PopParent();
                // As in the other two states, the last part style is added directly to the state
                // style.
                runningStyle.Add(runningDashboardButton);
                // After this pop, only the theme remains on the parent stack.
                ctx.PopParent();
                // States other than Idle, Deploying and Running match none of these styles, so the
                // parts keep whatever transforms the template itself gives them.
                runningOwner.Add(runningRoot);
                // This pops the theme pushed at the start and leaves the parent stack as it was
                // found.
                ctx.PopParent();
                // The returned theme holds the corner, clip and template setters, followed by the
                // Idle, Deploying and Running styles, in the order they were added.
                return theme;
            }
        }
    }
}
