/*
 * Builds the control tree of a card for one modpack item: an 80 by 80 thumbnail beside a title and
 * a button bound to the page's InstallLatestCommand, a summary, a tag list that has a tooltip
 * copy, a divider and a footer with author, download and update facts. Build_7 does this in one
 * pass, creating each control, adding it to its parent and only then setting its properties, with
 * ISupportInitialize begin and end calls around each control so inner controls finish before outer
 * ones. The shared xamlContext holds a parent stack, and every push must be matched by a pop in
 * strict nesting order. Each markup extension reads its target from ProvideTargetProperty, which
 * is set before every resolve and cleared after it. Theme values come from static resources, text
 * and images from compiled bindings on the item, and the command from the enclosing page's model,
 * while panels and tag entries are left to Build_8 and Build_5 when those templates are realized.
 */
using System;

namespace CompiledAvaloniaXaml;
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class CompiledThemes {
        private partial class XamlClosure_16 {
            /// <summary>
            /// Each call builds a new card tree and returns its root typed as object, so no control
            /// is shared between two calls. The unsafe modifier is needed to take the addresses of
            /// Build_5 and Build_8 as function pointers for the deferred templates further down.
            /// Values passed at Template priority outrank plain style setters but yield to local
            /// values and to style triggers, so pseudo-class styles can still change those
            /// properties, and the transitions below can animate the change.
            /// </summary>
            public static unsafe object Build_7(IServiceProvider serviceProvider) {
                // The context built from the caller's service provider holds the parent stack, the
                // name scope and the target-property slot that every markup extension below reads.
                // Every later step must therefore use this same instance.
                var xamlContext = CreateContext(serviceProvider);
                // IntermediateRoot is set before anything else, so the card is the known root
                // while the rest of the tree is still being built and before it is returned.
                xamlContext.IntermediateRoot = new global::Huskui.Avalonia.Controls.Card();
                // The root is opened for initialization just after this line. Its matching EndInit
                // is the last step before the return, so the card finishes initializing only after
                // every nested control has called its own EndInit.
                object root = xamlContext.IntermediateRoot;
                ((System.ComponentModel.ISupportInitialize)root).BeginInit();
                global::Huskui.Avalonia.Controls.Card _1 = (global::Huskui.Avalonia.Controls.Card)root;
                // Pushing the card makes it the innermost parent, so resource lookups for the
                // card's own properties start from it. The matching PopParent is the last pop in
                // the method, made just before the root's EndInit.
                xamlContext.PushParent(_1);
                // The Name property and the name-scope registration use the same string,
                // "Background". A lookup by that name in this scope returns the card, so the two
                // strings have to change together.
                global::Huskui.Avalonia.Controls.Card card1 = _1;
                ((global::Avalonia.StyledElement)_1).Name = "Background";
                xamlContext.AvaloniaNameScope.Register("Background", _1);
                // Zero padding lets the divider in row 4, which has no margin, run from edge to
                // edge of the card. Every other row gets its inset from its own margin: 12 on each
                // side for the header and tag rows, 12 left and right for the summary text, and 12
                // by 8 for the footer.
                card1.SetValue(global::Avalonia.Controls.Primitives.TemplatedControl.PaddingProperty, new global::Avalonia.Thickness(0, 0, 0, 0), global::Avalonia.Data.BindingPriority.Template);
                global::Huskui.Avalonia.Controls.Card card2 = card1;
                global::Avalonia.Data.BindingPriority priority1 = global::Avalonia.Data.BindingPriority.Template;
                // A static resource is resolved once, here, by walking the pushed parents from the
                // innermost outward. A later change to the LayerBackgroundBrush resource does not
                // reach a card that has already been built.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext1 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("LayerBackgroundBrush");
                // ProvideTargetProperty tells the extension which property it is producing a value
                // for. It is cleared right after the resolve, so the next extension does not see a
                // stale target. Every resource, binding and translation below follows the same
                // set, provide and clear order.
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                object value1 = ext1.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The resolved brush is applied through SetCardBackgroundDynamic rather than SetValue because the
                // resource value is only known as object here. The same pattern, with a different
                // setter per property type, repeats for every static resource below.
                XamlDynamicSetters.SetCardBackgroundDynamic(card2, priority1, value1);
                // InnerBorderEdge draws the background only up to the inner edge of the border,
                // not underneath it. The button further down uses the same sizing.
                card1.SetValue(global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundSizingProperty, global::Avalonia.Media.BackgroundSizing.InnerBorderEdge, global::Avalonia.Data.BindingPriority.Template);
                global::Huskui.Avalonia.Controls.Card card3 = card1;
                global::Avalonia.Data.BindingPriority priority2 = global::Avalonia.Data.BindingPriority.Template;
                // The card's corners come from MediumCornerRadius, while the thumbnail inside uses
                // SmallCornerRadius. The two radii are set independently.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("MediumCornerRadius");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.CornerRadiusProperty;
                object value2 = ext2.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTemplatedControlCornerRadiusDynamic(card3, priority2, value2);
                global::Huskui.Avalonia.Controls.Card card4 = card1;
                // The Transitions collection is filled first and is assigned to the card only
                // after all three transitions have been added to it.
                global::Avalonia.StyledProperty<global::Avalonia.Animation.Transitions> prop1 = global::Avalonia.Animation.Animatable.TransitionsProperty;
                global::Avalonia.Animation.Transitions transitions1 = new global::Avalonia.Animation.Transitions();
                global::Avalonia.Animation.Transitions _l3 = transitions1;
                // The collection is pushed so that each transition built inside it has it as its
                // parent. It is popped again once the third transition has been added.
                xamlContext.PushParent(_l3);
                global::Avalonia.Animation.Transitions transitions2 = _l3;
                global::Avalonia.Animation.Transitions transitions3 = _l3;
                global::Avalonia.Animation.BrushTransition brushTransition = new global::Avalonia.Animation.BrushTransition();
                global::Avalonia.Animation.BrushTransition _l4 = brushTransition;
                xamlContext.PushParent(_l4);
                // All three transitions use SineEaseOut and the ControlFasterAnimationDuration
                // resource, so changes to background, border brush and opacity animate with the
                // same timing.
                _l4.Easing = global::Avalonia.Animation.Easings.Easing.Parse("SineEaseOut");
                _l4.Property = (global::Avalonia.AvaloniaProperty)global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty;
                global::Avalonia.Animation.BrushTransition backgroundTransition = _l4;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension backgroundDurationExt = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlFasterAnimationDuration");
                xamlContext.ProvideTargetProperty = global::Avalonia.Animation.BrushTransition.DurationProperty;
                object backgroundDuration = backgroundDurationExt.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The duration is applied through a dynamic setter because the static resource is
                // returned as object. This transition is popped only after its duration has been
                // set.
                XamlDynamicSetters.SetTransitionBaseDurationDynamic(backgroundTransition, backgroundDuration);
                xamlContext.PopParent();
                // The first transition is added while _l4 still refers to it. _l4 is reassigned to
                // the second transition a few lines below, so moving this Add after that
                // reassignment would add the second transition twice and drop the first.
                transitions3.Add(((global::Avalonia.Animation.Transition<global::Avalonia.Media.IBrush>)_l4));
                // transitionList, transitions2 and transitions3 all refer to the same collection
                // as transitions1, so each Add lands in the one collection that is later set on
                // the card.
                global::Avalonia.Animation.Transitions transitionList = transitions2;
                global::Avalonia.Animation.BrushTransition brushTransition2 = new global::Avalonia.Animation.BrushTransition();
                _l4 = brushTransition2;
                xamlContext.PushParent(_l4);
                _l4.Easing = global::Avalonia.Animation.Easings.Easing.Parse("SineEaseOut");
                // The second brush transition targets BorderBrush. Only the three properties
                // listed in this collection animate; any other property of the card changes at
                // once.
                _l4.Property = (global::Avalonia.AvaloniaProperty)global::Avalonia.Controls.Primitives.TemplatedControl.BorderBrushProperty;
                global::Avalonia.Animation.BrushTransition borderBrushTransition = _l4;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension borderBrushDurationExt = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlFasterAnimationDuration");
                xamlContext.ProvideTargetProperty = global::Avalonia.Animation.BrushTransition.DurationProperty;
                object borderBrushDuration = borderBrushDurationExt.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTransitionBaseDurationDynamic(borderBrushTransition, borderBrushDuration);
                xamlContext.PopParent();
                // The second transition is added by its own variable name rather than through _l4.
                // The two refer to the same object at this point.
                transitionList.Add(((global::Avalonia.Animation.Transition<global::Avalonia.Media.IBrush>)brushTransition2));
                global::Avalonia.Animation.DoubleTransition doubleTransition = new global::Avalonia.Animation.DoubleTransition();
                global::Avalonia.Animation.DoubleTransition _l5 = doubleTransition;
                xamlContext.PushParent(_l5);
                _l5.Easing = global::Avalonia.Animation.Easings.Easing.Parse("SineEaseOut");
                // Opacity is a double, so it needs a DoubleTransition and is added as
                // Transition<double>, unlike the two brush transitions.
                _l5.Property = (global::Avalonia.AvaloniaProperty)global::Avalonia.Visual.OpacityProperty;
                global::Avalonia.Animation.DoubleTransition opacityTransition = _l5;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension opacityDurationExt = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlFasterAnimationDuration");
                xamlContext.ProvideTargetProperty = global::Avalonia.Animation.DoubleTransition.DurationProperty;
                object opacityDuration = opacityDurationExt.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTransitionBaseDurationDynamic(opacityTransition, opacityDuration);
                xamlContext.PopParent();
                transitions2.Add(((global::Avalonia.Animation.Transition<global::System.Double>)doubleTransition));
                // This pop closes the Transitions collection, which leaves only the card on the
                // parent stack.
                xamlContext.PopParent();
                // The filled collection is set in one step, so the card never holds a partial
                // list.
                card4.SetValue<global::Avalonia.Animation.Transitions>(prop1, transitions1, global::Avalonia.Data.BindingPriority.Template);
                global::Huskui.Avalonia.Controls.Card card5 = card1;
                // The outer grid becomes the card's content before its rows and children exist.
                // Everything down to its EndInit fills it in place.
                global::Avalonia.Controls.Grid grid1 = new global::Avalonia.Controls.Grid();
                global::Avalonia.Controls.Grid _3 = grid1;
                ((System.ComponentModel.ISupportInitialize)_3).BeginInit();
                card5.Content = _3;
                global::Avalonia.Controls.Grid _l6 = _3;
                xamlContext.PushParent(_l6);
                global::Avalonia.Controls.Grid grid3 = _l6;
                global::Avalonia.Controls.Grid grid4 = _l6;
                // Six rows hold, in order, the header, the summary, an empty border, the tags, the
                // divider and the footer. Only row 3 is Star, so it takes the height left after
                // the five Auto rows. For example, a card 320 tall whose Auto rows measure 104,
                // 40, 0, 1 and 36 gives the tag row 320 - 181 = 139.
                global::Avalonia.Controls.RowDefinitions rowDefinitions = new global::Avalonia.Controls.RowDefinitions();
                // The capacity of 6 matches the six rows added below, so the list does not grow
                // while it is being filled.
                rowDefinitions.Capacity = 6;
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1, global::Avalonia.Controls.GridUnitType.Star)));
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                rowDefinitions.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                grid4.RowDefinitions = rowDefinitions;
                global::Avalonia.Controls.Controls controls1 = grid3.Children;
                global::Avalonia.Controls.Grid grid5 = new global::Avalonia.Controls.Grid();
                global::Avalonia.Controls.Grid _4 = grid5;
                ((System.ComponentModel.ISupportInitialize)_4).BeginInit();
                // The header grid is added to the outer grid before any of its properties are set.
                // Its row, margin, columns and children are applied afterwards through the alias
                // grid7.
                controls1.Add(_4);
                global::Avalonia.Controls.Grid _l7 = _4;
                xamlContext.PushParent(_l7);
                global::Avalonia.Controls.Grid grid7 = _l7;
                grid7.SetValue(global::Avalonia.Controls.Grid.RowProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                // The margin of 12 on every side insets the header from the card's edges, because
                // the card itself has zero padding.
                grid7.SetValue(global::Avalonia.Layout.Layoutable.MarginProperty, new global::Avalonia.Thickness(12, 12, 12, 12), global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Grid grid8 = grid7;
                // The Auto column holds the thumbnail and the Star column holds the title and
                // button. For example, a card 300 wide leaves 276 after the 12 margins; the
                // 80-wide thumbnail and 8 of spacing then leave 188 for the Star column.
                global::Avalonia.Controls.ColumnDefinitions columnDefinitions = new global::Avalonia.Controls.ColumnDefinitions();
                columnDefinitions.Capacity = 2;
                columnDefinitions.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                columnDefinitions.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1, global::Avalonia.Controls.GridUnitType.Star)));
                grid8.ColumnDefinitions = columnDefinitions;
                grid7.SetValue(global::Avalonia.Controls.Grid.ColumnSpacingProperty, (global::System.Double)8, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Controls controls4 = grid7.Children;
                global::Avalonia.Controls.Border border1 = new global::Avalonia.Controls.Border();
                global::Avalonia.Controls.Border _5 = border1;
                ((System.ComponentModel.ISupportInitialize)_5).BeginInit();
                // The thumbnail border is added to the header grid first and then placed in column
                // 0.
                controls4.Add(_5);
                global::Avalonia.Controls.Border _l8 = _5;
                xamlContext.PushParent(_l8);
                global::Avalonia.Controls.Border border3 = _l8;
                border3.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                // The fixed width and height make the thumbnail an 80 by 80 square whatever size
                // the image has. The header row is therefore never shorter than 80.
                border3.SetValue(global::Avalonia.Layout.Layoutable.WidthProperty, (global::System.Double)80, global::Avalonia.Data.BindingPriority.Template);
                border3.SetValue(global::Avalonia.Layout.Layoutable.HeightProperty, (global::System.Double)80, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Border border4 = border3;
                global::Avalonia.Data.BindingPriority priority = global::Avalonia.Data.BindingPriority.Template;
                // SmallCornerRadius rounds the thumbnail square. A border draws its background
                // with the corner radius, so the image brush set below is clipped to the same
                // rounded shape.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallCornerRadius");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Border.CornerRadiusProperty;
                object value = ext.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetBorderCornerRadiusDynamic(border4, priority, value);
                global::Avalonia.Controls.Border border5 = border3;
                global::Avalonia.StyledProperty<global::Avalonia.Media.IBrush> prop2 = global::Avalonia.Controls.Border.BackgroundProperty;
                // The thumbnail is painted as an ImageBrush in the border's background rather than
                // shown as an Image control, so it follows the border's size and rounded corners.
                global::Avalonia.Media.ImageBrush imageBrush = new global::Avalonia.Media.ImageBrush();
                global::Avalonia.Media.ImageBrush _6 = imageBrush;
                // The brush is pushed so that the binding created below has it as its innermost
                // parent. It is popped before it is assigned to the border.
                xamlContext.PushParent(_6);
                global::Avalonia.Media.ImageBrush imageBrush2 = _6;
                global::Avalonia.Media.ImageBrush imageBrush3 = _6;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension extImage = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Thumbnail(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                // ImageBrushLoader.SourceProperty is an attached property from the
                // AsyncImageLoader library. The binding feeds it the Thumbnail value, and the
                // library, not this method, loads the image and applies it to the brush.
                xamlContext.ProvideTargetProperty = global::AsyncImageLoader.ImageBrushLoader.SourceProperty;
                global::Avalonia.Data.CompiledBinding binding = extImage.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The source comes from the item via the Thumbnail path. If the binding yields nothing,
                // the brush has no image and only the empty 80 by 80 square shows.
                imageBrush3.Bind((global::Avalonia.AvaloniaProperty)global::AsyncImageLoader.ImageBrushLoader.SourceProperty, (global::Avalonia.Data.BindingBase)binding);
                // UniformToFill keeps the aspect ratio and crops what overflows. For example, a
                // 160 by 90 image is scaled by max(80/160, 80/90) = 0.889 to about 142 by 80, and
                // the extra width of about 62 is cut off and split between both sides by the
                // brush's default centered alignment.
                imageBrush2.SetValue(global::Avalonia.Media.TileBrush.StretchProperty, global::Avalonia.Media.Stretch.UniformToFill, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                // The brush is assigned only after its binding and stretch are in place, so the
                // border receives a brush that is already set up.
                border5.SetValue(prop2, imageBrush, global::Avalonia.Data.BindingPriority.Template);
                // This pop closes the thumbnail border, which leaves the header grid as the
                // innermost parent for the right-hand column built next.
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_5).EndInit();
                global::Avalonia.Controls.Controls controls6 = grid7.Children;
                global::Avalonia.Controls.Grid grid9 = new global::Avalonia.Controls.Grid();
                global::Avalonia.Controls.Grid _7 = grid9;
                ((System.ComponentModel.ISupportInitialize)_7).BeginInit();
                controls6.Add(_7);
                global::Avalonia.Controls.Grid _l9 = _7;
                xamlContext.PushParent(_l9);
                global::Avalonia.Controls.Grid grid11 = _l9;
                // The right-hand column of the header holds the title and the button stacked
                // vertically.
                grid11.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Grid grid12 = grid11;
                global::Avalonia.Controls.RowDefinitions rowDefinitions2 = new global::Avalonia.Controls.RowDefinitions();
                rowDefinitions2.Capacity = 2;
                // The title row is Star and the button row is Auto, so the button sits at the
                // bottom and the title takes the rest of the height. For example, if the header is
                // 80 tall and the button measures 28, the title gets 80 - 28 - 4 = 48 after the
                // row spacing of 4.
                rowDefinitions2.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(1, global::Avalonia.Controls.GridUnitType.Star)));
                rowDefinitions2.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                grid12.RowDefinitions = rowDefinitions2;
                grid11.SetValue(global::Avalonia.Controls.Grid.RowSpacingProperty, (global::System.Double)4, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Controls controls8 = grid11.Children;
                global::Avalonia.Controls.TextBlock textBlock1 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _8 = textBlock1;
                ((System.ComponentModel.ISupportInitialize)_8).BeginInit();
                controls8.Add(_8);
                global::Avalonia.Controls.TextBlock _l10 = _8;
                xamlContext.PushParent(_l10);
                global::Avalonia.Controls.TextBlock textBlock3 = _l10;
                // The title goes into row 0 of the right-hand grid, above the button.
                textBlock3.SetValue(global::Avalonia.Controls.Grid.RowProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock4 = textBlock3;
                global::Avalonia.Data.BindingPriority priorityTitle = global::Avalonia.Data.BindingPriority.Template;
                // LargeFontSize sets the title's size and ControlStrongFontWeight its weight. Both
                // are resolved once at build time, like the other static resources.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension extTitle = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("LargeFontSize");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontSizeProperty;
                object valueTitle = extTitle.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockFontSizeDynamic(textBlock4, priorityTitle, valueTitle);
                global::Avalonia.Controls.TextBlock textBlock5 = textBlock3;
                global::Avalonia.Data.BindingPriority priority3 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext3 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlStrongFontWeight");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontWeightProperty;
                object value3 = ext3.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockFontWeightDynamic(textBlock5, priority3, value3);
                // MaxLines of 2 works together with the wrapping and trimming set below. A long
                // title wraps onto a second line and, if it still does not fit, ends in an
                // ellipsis instead of growing the header.
                textBlock3.SetValue(global::Avalonia.Controls.TextBlock.MaxLinesProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock6 = textBlock3;
                global::Avalonia.StyledProperty<string> prop3 = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext4 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.ProjectName(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                // The "Name" fallback is shown only when the ProjectName path cannot be resolved, for
                // example when there is no data context. A null value that does resolve is not
                // replaced by it.
                ext4.FallbackValue = "Name";
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.CompiledBinding binding2 = ext4.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The text is bound to the ProjectName path with the fallback set above.
                textBlock6.Bind((global::Avalonia.AvaloniaProperty)prop3, (global::Avalonia.Data.BindingBase)binding2);
                // CharacterEllipsis cuts inside a word, so even a single long word that fills both
                // lines still ends in an ellipsis.
                textBlock3.SetValue(global::Avalonia.Controls.TextBlock.TextTrimmingProperty, global::Avalonia.Media.TextTrimming.CharacterEllipsis, global::Avalonia.Data.BindingPriority.Template);
                textBlock3.SetValue(global::Avalonia.Controls.TextBlock.TextWrappingProperty, global::Avalonia.Media.TextWrapping.Wrap, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Data.BindingPriority priority4 = global::Avalonia.Data.BindingPriority.Template;
                // This is a separate binding instance built from the same ProjectName path,
                // because each target property gets its own binding object.
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext5 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.ProjectName(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.CompiledBinding value4 = ext5.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The tooltip binds the same ProjectName path as the text, so the full title can be read
                // on hover even when it has been trimmed to two lines.
                XamlDynamicSetters.SetControlToolTipTipDynamic(textBlock3, priority4, value4);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_8).EndInit();
                global::Avalonia.Controls.Controls controls10 = grid11.Children;
                global::Avalonia.Controls.Button button1 = new global::Avalonia.Controls.Button();
                global::Avalonia.Controls.Button _9 = button1;
                ((System.ComponentModel.ISupportInitialize)_9).BeginInit();
                controls10.Add(_9);
                global::Avalonia.Controls.Button _l11 = _9;
                xamlContext.PushParent(_l11);
                global::Avalonia.Controls.Button button3 = _l11;
                // The button goes into row 1, the Auto row under the title.
                button3.SetValue(global::Avalonia.Controls.Grid.RowProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                // The Primary and Small classes are for styles that select on them. Removing
                // either changes which style setters apply to the button.
                button3.Classes.Add("Primary");
                button3.Classes.Add("Small");
                // The button draws its background only up to the inner border edge, the same as
                // the card.
                button3.SetValue(global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundSizingProperty, global::Avalonia.Media.BackgroundSizing.InnerBorderEdge, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Button button4 = button3;
                global::Avalonia.StyledProperty<global::System.Windows.Input.ICommand?> prop4 = global::Avalonia.Controls.Button.CommandProperty;
                // The command is not on the card's item. The path climbs to the nearest
                // MarketplaceModpacksPage ancestor, reads its DataContext, casts it to
                // MarketplaceModpacksPageModel and then takes the InstallLatestCommand path. The card must
                // therefore be inside that page whose data context is that model, or the path
                // fails.
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext6 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Polymerium.Avalonia.Pages.MarketplaceModpacksPage), 0).Property((global::Avalonia.Data.Core.IPropertyInfo)(global::Avalonia.StyledProperty<object?>)global::Avalonia.StyledElement.DataContextProperty, global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor).TypeCast<global::Polymerium.Avalonia.PageModels.MarketplaceModpacksPageModel>().Property(XamlIlHelpers.InstallLatestCommand(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                // With an explicit null fallback, a failed path sets Command to null rather than
                // leaving it unset.
                ext6.FallbackValue = null;
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Button.CommandProperty;
                global::Avalonia.Data.CompiledBinding binding3 = ext6.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                button4.Bind((global::Avalonia.AvaloniaProperty)prop4, (global::Avalonia.Data.BindingBase)binding3);
                global::Avalonia.Controls.Button button5 = button3;
                global::Avalonia.Data.BindingPriority priority5 = global::Avalonia.Data.BindingPriority.Template;
                // A CompiledBindingExtension with no path binds to the data context itself. The
                // command therefore receives the whole item the card shows, not one of its
                // properties.
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext7 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension();
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Button.CommandParameterProperty;
                global::Avalonia.Data.CompiledBinding value5 = ext7.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The command parameter is applied through a dynamic setter at Template priority,
                // while the command itself above is attached with Bind.
                XamlDynamicSetters.SetButtonCommandParameterDynamic(button5, priority5, value5);
                global::Avalonia.Controls.Button button6 = button3;
                global::Avalonia.Controls.StackPanel stackPanel1 = new global::Avalonia.Controls.StackPanel();
                global::Avalonia.Controls.StackPanel _10 = stackPanel1;
                ((System.ComponentModel.ISupportInitialize)_10).BeginInit();
                // A StackPanel becomes the button's content, so the button can show an icon and a
                // label side by side.
                button6.Content = _10;
                global::Avalonia.Controls.StackPanel _l12 = _10;
                xamlContext.PushParent(_l12);
                global::Avalonia.Controls.StackPanel stackPanel3 = _l12;
                // The panel lays out horizontally with 12 between the icon and the label.
                stackPanel3.SetValue(global::Avalonia.Controls.StackPanel.OrientationProperty, global::Avalonia.Layout.Orientation.Horizontal, global::Avalonia.Data.BindingPriority.Template);
                stackPanel3.SetValue(global::Avalonia.Controls.StackPanel.SpacingProperty, (global::System.Double)12, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Controls controls12 = stackPanel3.Children;
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon1 = new global::FluentIcons.Avalonia.SymbolIcon();
                global::FluentIcons.Avalonia.SymbolIcon _11 = symbolIcon1;
                ((System.ComponentModel.ISupportInitialize)_11).BeginInit();
                controls12.Add(_11);
                global::FluentIcons.Avalonia.SymbolIcon _l13 = _11;
                xamlContext.PushParent(_l13);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon3 = _l13;
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon4 = _l13;
                global::Avalonia.Data.BindingPriority priority6 = global::Avalonia.Data.BindingPriority.Template;
                // The icon takes its size from the SmallFontSize resource, so it can be sized
                // together with the Small button.
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext8 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallFontSize");
                xamlContext.ProvideTargetProperty = global::FluentIcons.Avalonia.Internals.GenericIcon.FontSizeProperty;
                object value6 = ext8.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetSymbolIconFontSizeDynamic(symbolIcon4, priority6, value6);
                // The icon shows the ArrowDownload symbol. The same symbol appears again in the
                // footer beside the downloads text.
                symbolIcon3.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, global::FluentIcons.Common.Symbol.ArrowDownload, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_11).EndInit();
                global::Avalonia.Controls.Controls controls14 = stackPanel3.Children;
                global::Avalonia.Controls.TextBlock textBlock7 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _12 = textBlock7;
                ((System.ComponentModel.ISupportInitialize)_12).BeginInit();
                controls14.Add(_12);
                global::Avalonia.Controls.TextBlock _l14 = _12;
                xamlContext.PushParent(_l14);
                global::Avalonia.Controls.TextBlock textBlock9 = _l14;
                global::Avalonia.Data.BindingPriority priority7 = global::Avalonia.Data.BindingPriority.Template;
                // The label comes from a TranslateExtension with the key
                // ExhibitModpackButton_InstallButtonText rather than from a literal string. The
                // text shown is whatever that extension provides for the key.
                global::Irihi.Lingua.Extensions.TranslateExtension ext9 = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.ExhibitModpackButton_InstallButtonText);
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                object value7 = ext9.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockTextDynamic(textBlock9, priority7, value7);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_12).EndInit();
                // These pops close, in order, the stack panel, the button, the right-hand grid and
                // the header grid. Each EndInit follows the pop of the same control, in reverse
                // order of creation.
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_10).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_9).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_7).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_4).EndInit();
                global::Avalonia.Controls.Controls controls15 = grid3.Children;
                global::Avalonia.Controls.Border border6 = new global::Avalonia.Controls.Border();
                global::Avalonia.Controls.Border _13 = border6;
                ((System.ComponentModel.ISupportInitialize)_13).BeginInit();
                // The summary border goes into row 1 of the outer grid, under the header.
                controls15.Add(_13);
                global::Avalonia.Controls.Border _l15 = _13;
                xamlContext.PushParent(_l15);
                global::Avalonia.Controls.Border border8 = _l15;
                border8.SetValue(global::Avalonia.Controls.Grid.RowProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Border border9 = border8;
                global::Avalonia.Data.BindingPriority priority8 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext10 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Summary(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.CompiledBinding value8 = ext10.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The border's tooltip uses the same Summary path as the summary text, so the full
                // summary is available when the two-line text below is trimmed.
                XamlDynamicSetters.SetControlToolTipTipDynamic(border9, priority8, value8);
                global::Avalonia.Controls.Border border10 = border8;
                global::Avalonia.Controls.TextBlock textBlock10 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _14 = textBlock10;
                ((System.ComponentModel.ISupportInitialize)_14).BeginInit();
                // The summary text is the border's Child, so the tooltip set on the border covers
                // the whole text area.
                border10.Child = _14;
                global::Avalonia.Controls.TextBlock _l16 = _14;
                xamlContext.PushParent(_l16);
                global::Avalonia.Controls.TextBlock textBlock12 = _l16;
                // The margin is horizontal only, which lines the text up with the 12 inset of the
                // header without adding a vertical gap between the rows.
                textBlock12.SetValue(global::Avalonia.Layout.Layoutable.MarginProperty, new global::Avalonia.Thickness(12, 0, 12, 0), global::Avalonia.Data.BindingPriority.Template);
                // MaxLines of 2 together with the wrapping and character ellipsis below keeps a
                // long summary to two lines.
                textBlock12.SetValue(global::Avalonia.Controls.TextBlock.MaxLinesProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock13 = textBlock12;
                global::Avalonia.StyledProperty<string> prop5 = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext11 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Summary(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                // This fallback text is shown only while the Summary path cannot be resolved, as with
                // the title's fallback.
                ext11.FallbackValue = "Summmmmmmmmmmmmmmmmmmmmmmmmmary";
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.CompiledBinding binding4 = ext11.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The summary text is bound to the Summary path with the fallback set above.
                textBlock13.Bind((global::Avalonia.AvaloniaProperty)prop5, (global::Avalonia.Data.BindingBase)binding4);
                textBlock12.SetValue(global::Avalonia.Controls.TextBlock.TextTrimmingProperty, global::Avalonia.Media.TextTrimming.CharacterEllipsis, global::Avalonia.Data.BindingPriority.Template);
                textBlock12.SetValue(global::Avalonia.Controls.TextBlock.TextWrappingProperty, global::Avalonia.Media.TextWrapping.Wrap, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_14).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_13).EndInit();
                global::Avalonia.Controls.Controls controls16 = grid3.Children;
                global::Avalonia.Controls.Border border11 = new global::Avalonia.Controls.Border();
                global::Avalonia.Controls.Border _15 = border11;
                ((System.ComponentModel.ISupportInitialize)_15).BeginInit();
                // This border in row 2 has no child, no size and no properties other than its row.
                // It is not pushed onto the parent stack, because none of its settings goes
                // through a markup extension.
                controls16.Add(_15);
                global::Avalonia.Controls.Border border12 = _15;
                border12.SetValue(global::Avalonia.Controls.Grid.RowProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                ((System.ComponentModel.ISupportInitialize)_15).EndInit();
                global::Avalonia.Controls.Controls controls18 = grid3.Children;
                global::Avalonia.Controls.ItemsControl itemsControl1 = new global::Avalonia.Controls.ItemsControl();
                global::Avalonia.Controls.ItemsControl _16 = itemsControl1;
                ((System.ComponentModel.ISupportInitialize)_16).BeginInit();
                // The tag list goes into row 3 of the outer grid, the only Star row, so it takes
                // whatever height the other rows leave.
                controls18.Add(_16);
                global::Avalonia.Controls.ItemsControl _l17 = _16;
                xamlContext.PushParent(_l17);
                global::Avalonia.Controls.ItemsControl itemsControl3 = _l17;
                itemsControl3.SetValue(global::Avalonia.Controls.Grid.RowProperty, 3, global::Avalonia.Data.BindingPriority.Template);
                // The margin of 12 on every side matches the header's inset.
                itemsControl3.SetValue(global::Avalonia.Layout.Layoutable.MarginProperty, new global::Avalonia.Thickness(12, 12, 12, 12), global::Avalonia.Data.BindingPriority.Template);
                // Color(0, 0xff, 0xff, 0xff) has an alpha of 0, so this background is fully
                // transparent. A transparent brush still takes pointer input, unlike no brush, so
                // hovering over the gaps between tags can still reach the list and open its
                // tooltip.
                itemsControl3.SetValue(global::Avalonia.Controls.Primitives.TemplatedControl.BackgroundProperty, new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(new global::Avalonia.Media.Color(0, 0xff, 0xff, 0xff)), global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.ItemsControl itemsControl4 = itemsControl3;
                global::Avalonia.StyledProperty<global::System.Collections.IEnumerable?> prop6 = global::Avalonia.Controls.ItemsControl.ItemsSourceProperty;
                // The tag list is bound through the Tags path. A null source leaves the list empty,
                // and the Star row then stays blank.
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext12 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Tags(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ItemsControl.ItemsSourceProperty;
                global::Avalonia.Data.CompiledBinding binding5 = ext12.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // ItemsSource is attached with Bind on the inline list. The tooltip list below
                // gets its own binding instance built from the same path.
                itemsControl4.Bind((global::Avalonia.AvaloniaProperty)prop6, (global::Avalonia.Data.BindingBase)binding5);
                global::Avalonia.Controls.ItemsControl itemsControl5 = itemsControl3;
                global::Avalonia.AttachedProperty<object?> prop7 = global::Avalonia.Controls.ToolTip.TipProperty;
                // The tooltip is a second ItemsControl instance set as the value of ToolTip.Tip.
                // It is opened for initialization before it is assigned, and its EndInit comes
                // only after its panel and item template are in place.
                global::Avalonia.Controls.ItemsControl itemsControl6 = new global::Avalonia.Controls.ItemsControl();
                global::Avalonia.Controls.ItemsControl _17 = itemsControl6;
                ((System.ComponentModel.ISupportInitialize)_17).BeginInit();
                itemsControl5.SetValue(prop7, _17, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.ItemsControl _l18 = _17;
                // The tooltip list is pushed so that its binding and templates have it as their
                // innermost parent. The matching pop comes after its item template is assigned.
                xamlContext.PushParent(_l18);
                global::Avalonia.Controls.ItemsControl itemsControl8 = _l18;
                // itemsControl8 and itemsControl9 both refer to the tooltip list created above,
                // not to the inline list.
                global::Avalonia.Controls.ItemsControl itemsControl9 = _l18;
                global::Avalonia.StyledProperty<global::System.Collections.IEnumerable?> prop8 = global::Avalonia.Controls.ItemsControl.ItemsSourceProperty;
                // The tooltip list binds the same Tags path as the inline list. Both show one
                // source and must be changed together.
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext13 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Tags(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ItemsControl.ItemsSourceProperty;
                global::Avalonia.Data.CompiledBinding binding6 = ext13.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                itemsControl9.Bind((global::Avalonia.AvaloniaProperty)prop8, (global::Avalonia.Data.BindingBase)binding6);
                // The tooltip's panel comes from Build_8, and the inline list's panel too (both
                // wrap). The template defers creation, so each list gets a new panel when it is
                // realized instead of sharing one instance.
                itemsControl8.SetValue(global::Avalonia.Controls.ItemsControl.ItemsPanelProperty, (global::Avalonia.Controls.ITemplate<global::Avalonia.Controls.Panel?>)new global::Avalonia.Markup.Xaml.Templates.ItemsPanelTemplate { Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((global::System.IntPtr)(delegate*<global::System.IServiceProvider, object?>)(&Build_8), xamlContext)}, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.ItemsControl itemsControl10 = itemsControl8;
                global::Avalonia.StyledProperty<global::Avalonia.Controls.Templates.IDataTemplate?> prop9 = global::Avalonia.Controls.ItemsControl.ItemTemplateProperty;
                // The tooltip's item template is created, pushed while its data type and content
                // are set, and popped before it is assigned.
                global::Avalonia.Markup.Xaml.Templates.DataTemplate dataTemplate1 = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                global::Avalonia.Markup.Xaml.Templates.DataTemplate _18 = dataTemplate1;
                xamlContext.PushParent(_18);
                // DataType limits the template to string items. An item of any other type does not
                // match this template and is not built by Build_5.
                _18.DataType = typeof(global::System.String);
                // Build_5 builds each tooltip entry on demand. The two lists use separate item
                // template instances, this one and the one below, both built by Build_5 (the tag
                // chip of the list card), so the tags look the same in the tooltip and on the card.
                _18.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((global::System.IntPtr)(delegate*<global::System.IServiceProvider, object?>)(&Build_5), xamlContext);
                xamlContext.PopParent();
                // The template is assigned here, before _18 is reused for the second template, so
                // the tooltip keeps the first instance.
                itemsControl10.SetValue(prop9, _18, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_17).EndInit();
                // Build_8 supplies the inline list's panel as well. It is set after the tooltip is
                // finished so that the tooltip's push and pop pair is already closed.
                itemsControl3.SetValue(global::Avalonia.Controls.ItemsControl.ItemsPanelProperty, (global::Avalonia.Controls.ITemplate<global::Avalonia.Controls.Panel?>)new global::Avalonia.Markup.Xaml.Templates.ItemsPanelTemplate { Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((global::System.IntPtr)(delegate*<global::System.IServiceProvider, object?>)(&Build_8), xamlContext)}, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.ItemsControl itemsControl11 = itemsControl3;
                global::Avalonia.StyledProperty<global::Avalonia.Controls.Templates.IDataTemplate?> prop10 = global::Avalonia.Controls.ItemsControl.ItemTemplateProperty;
                global::Avalonia.Markup.Xaml.Templates.DataTemplate dataTemplate2 = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                // _18 is reused for the inline list's template. The earlier assignment still holds
                // the first template instance, so the tooltip is not affected.
                _18 = dataTemplate2;
                xamlContext.PushParent(_18);
                _18.DataType = typeof(global::System.String);
                // Build_5 builds each inline tag. It applies only to string items, the same as
                // the tooltip template.
                _18.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((global::System.IntPtr)(delegate*<global::System.IServiceProvider, object?>)(&Build_5), xamlContext);
                xamlContext.PopParent();
                // The inline list's own template is set last. The pop and EndInit that follow
                // close the inline list, which leaves the outer grid as the innermost parent.
                itemsControl11.SetValue(prop10, _18, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_16).EndInit();
                global::Avalonia.Controls.Controls controls20 = grid3.Children;
                global::Huskui.Avalonia.Controls.Divider divider1 = new global::Huskui.Avalonia.Controls.Divider();
                global::Huskui.Avalonia.Controls.Divider _19 = divider1;
                ((System.ComponentModel.ISupportInitialize)_19).BeginInit();
                // The divider is added to row 4 with no margin, so it spans the card's full width
                // between the tags and the footer. It is not pushed, because it uses no markup
                // extension.
                controls20.Add(_19);
                global::Huskui.Avalonia.Controls.Divider divider2 = _19;
                divider2.SetValue(global::Avalonia.Controls.Grid.RowProperty, 4, global::Avalonia.Data.BindingPriority.Template);
                ((System.ComponentModel.ISupportInitialize)_19).EndInit();
                global::Avalonia.Controls.Controls controls22 = grid3.Children;
                global::Avalonia.Controls.Grid grid13 = new global::Avalonia.Controls.Grid();
                global::Avalonia.Controls.Grid _20 = grid13;
                ((System.ComponentModel.ISupportInitialize)_20).BeginInit();
                // The footer grid goes into row 5 of the outer grid.
                controls22.Add(_20);
                global::Avalonia.Controls.Grid _l19 = _20;
                xamlContext.PushParent(_l19);
                global::Avalonia.Controls.Grid grid15 = _l19;
                grid15.SetValue(global::Avalonia.Controls.Grid.RowProperty, 5, global::Avalonia.Data.BindingPriority.Template);
                // The margin is 12 left and right, like the other rows, and 8 above and below.
                grid15.SetValue(global::Avalonia.Layout.Layoutable.MarginProperty, new global::Avalonia.Thickness(12, 8, 12, 8), global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Grid grid16 = grid15;
                // Six columns alternate between an icon and a text. Only column 1, the author, is
                // Star, so it takes the width the others leave. For example, with 276 available,
                // five gaps of 4 use 20, and if the Auto columns need 100 the author gets 256 -
                // 100 = 156.
                global::Avalonia.Controls.ColumnDefinitions columnDefinitions2 = new global::Avalonia.Controls.ColumnDefinitions();
                columnDefinitions2.Capacity = 6;
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1, global::Avalonia.Controls.GridUnitType.Star)));
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                columnDefinitions2.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0, global::Avalonia.Controls.GridUnitType.Auto)));
                grid16.ColumnDefinitions = columnDefinitions2;
                grid15.SetValue(global::Avalonia.Controls.Grid.ColumnSpacingProperty, (global::System.Double)4, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.Controls controls24 = grid15.Children;
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon5 = new global::FluentIcons.Avalonia.SymbolIcon();
                global::FluentIcons.Avalonia.SymbolIcon _21 = symbolIcon5;
                ((System.ComponentModel.ISupportInitialize)_21).BeginInit();
                controls24.Add(_21);
                global::FluentIcons.Avalonia.SymbolIcon _l20 = _21;
                xamlContext.PushParent(_l20);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon7 = _l20;
                symbolIcon7.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                symbolIcon7.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                // The footer icons use a fixed size of 12 rather than a resource, unlike the
                // button icon. The same 12 is repeated for the other two footer icons.
                symbolIcon7.SetValue(global::FluentIcons.Avalonia.Internals.GenericIcon.FontSizeProperty, (global::System.Double)12, global::Avalonia.Data.BindingPriority.Template);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon8 = symbolIcon7;
                global::Avalonia.Data.BindingPriority priority9 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext14 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                object value9 = ext14.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The footer icons and texts all take the ControlSecondaryForegroundBrush
                // resource, so they share one color that is set separately from the title.
                XamlDynamicSetters.SetSymbolIconForegroundDynamic(symbolIcon8, priority9, value9);
                // This icon shows the Copy symbol and sits in column 0, beside the author text.
                symbolIcon7.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, global::FluentIcons.Common.Symbol.Copy, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_21).EndInit();
                global::Avalonia.Controls.Controls controls26 = grid15.Children;
                global::Avalonia.Controls.TextBlock textBlock14 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _22 = textBlock14;
                ((System.ComponentModel.ISupportInitialize)_22).BeginInit();
                controls26.Add(_22);
                global::Avalonia.Controls.TextBlock _l21 = _22;
                xamlContext.PushParent(_l21);
                global::Avalonia.Controls.TextBlock textBlock16 = _l21;
                // The author text is the only footer text in the Star column.
                textBlock16.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock17 = textBlock16;
                global::Avalonia.Data.BindingPriority priority10 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext15 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.ForegroundProperty;
                object value10 = ext15.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockForegroundDynamic(textBlock17, priority10, value10);
                global::Avalonia.Controls.TextBlock textBlock18 = textBlock16;
                global::Avalonia.StyledProperty<string> prop11 = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext16 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Author(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.CompiledBinding binding7 = ext16.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The text uses the Author path.
                textBlock18.Bind((global::Avalonia.AvaloniaProperty)prop11, (global::Avalonia.Data.BindingBase)binding7);
                // Only the author text is trimmed. The downloads and update texts sit in Auto
                // columns and are never squeezed, so the author gives way when the row is narrow.
                textBlock16.SetValue(global::Avalonia.Controls.TextBlock.TextTrimmingProperty, global::Avalonia.Media.TextTrimming.CharacterEllipsis, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Data.BindingPriority priority11 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext17 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Author(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.CompiledBinding value11 = ext17.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The tooltip repeats the Author path, so the first fact can still be read in full
                // after it has been trimmed.
                XamlDynamicSetters.SetControlToolTipTipDynamic(textBlock16, priority11, value11);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_22).EndInit();
                global::Avalonia.Controls.Controls controls28 = grid15.Children;
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon9 = new global::FluentIcons.Avalonia.SymbolIcon();
                global::FluentIcons.Avalonia.SymbolIcon _23 = symbolIcon9;
                ((System.ComponentModel.ISupportInitialize)_23).BeginInit();
                controls28.Add(_23);
                global::FluentIcons.Avalonia.SymbolIcon _l22 = _23;
                xamlContext.PushParent(_l22);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon11 = _l22;
                // The second icon goes into column 2 with the ArrowDownload symbol and is centered
                // vertically like the first.
                symbolIcon11.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                symbolIcon11.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                symbolIcon11.SetValue(global::FluentIcons.Avalonia.Internals.GenericIcon.FontSizeProperty, (global::System.Double)12, global::Avalonia.Data.BindingPriority.Template);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon12 = symbolIcon11;
                global::Avalonia.Data.BindingPriority priority12 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext18 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                object value12 = ext18.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetSymbolIconForegroundDynamic(symbolIcon12, priority12, value12);
                symbolIcon11.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, global::FluentIcons.Common.Symbol.ArrowDownload, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_23).EndInit();
                global::Avalonia.Controls.Controls controls30 = grid15.Children;
                global::Avalonia.Controls.TextBlock textBlock19 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _24 = textBlock19;
                ((System.ComponentModel.ISupportInitialize)_24).BeginInit();
                controls30.Add(_24);
                global::Avalonia.Controls.TextBlock _l23 = _24;
                xamlContext.PushParent(_l23);
                global::Avalonia.Controls.TextBlock textBlock21 = _l23;
                // The downloads text goes into column 3. It has no trimming, so its Auto column
                // always takes its full width.
                textBlock21.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 3, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock22 = textBlock21;
                global::Avalonia.Data.BindingPriority priority13 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext19 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.ForegroundProperty;
                object value13 = ext19.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockForegroundDynamic(textBlock22, priority13, value13);
                global::Avalonia.Controls.TextBlock textBlock23 = textBlock21;
                global::Avalonia.StyledProperty<string> prop12 = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext20 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Downloads(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.CompiledBinding binding8 = ext20.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The caption uses the Downloads path, but its tooltip below uses DownloadCount. The hover text
                // therefore shows a different value from the caption, and the two paths are
                // changed independently.
                textBlock23.Bind((global::Avalonia.AvaloniaProperty)prop12, (global::Avalonia.Data.BindingBase)binding8);
                global::Avalonia.Data.BindingPriority priority14 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext21 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.DownloadCount(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.CompiledBinding value14 = ext21.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // textBlock22 is the same control as textBlock21, so this tooltip belongs to the
                // downloads text.
                XamlDynamicSetters.SetControlToolTipTipDynamic(textBlock22, priority14, value14);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_24).EndInit();
                global::Avalonia.Controls.Controls controls32 = grid15.Children;
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon13 = new global::FluentIcons.Avalonia.SymbolIcon();
                global::FluentIcons.Avalonia.SymbolIcon _25 = symbolIcon13;
                ((System.ComponentModel.ISupportInitialize)_25).BeginInit();
                controls32.Add(_25);
                global::FluentIcons.Avalonia.SymbolIcon _l24 = _25;
                xamlContext.PushParent(_l24);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon15 = _l24;
                // The third icon goes into column 4 and shows the Box symbol.
                symbolIcon15.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 4, global::Avalonia.Data.BindingPriority.Template);
                symbolIcon15.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                symbolIcon15.SetValue(global::FluentIcons.Avalonia.Internals.GenericIcon.FontSizeProperty, (global::System.Double)12, global::Avalonia.Data.BindingPriority.Template);
                global::FluentIcons.Avalonia.SymbolIcon symbolIcon16 = symbolIcon15;
                global::Avalonia.Data.BindingPriority priority15 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext22 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.ForegroundProperty;
                object value15 = ext22.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetSymbolIconForegroundDynamic(symbolIcon16, priority15, value15);
                symbolIcon15.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, global::FluentIcons.Common.Symbol.Box, global::Avalonia.Data.BindingPriority.Template);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_25).EndInit();
                global::Avalonia.Controls.Controls controls34 = grid15.Children;
                global::Avalonia.Controls.TextBlock textBlock24 = new global::Avalonia.Controls.TextBlock();
                global::Avalonia.Controls.TextBlock _26 = textBlock24;
                ((System.ComponentModel.ISupportInitialize)_26).BeginInit();
                controls34.Add(_26);
                global::Avalonia.Controls.TextBlock _l25 = _26;
                xamlContext.PushParent(_l25);
                global::Avalonia.Controls.TextBlock textBlock26 = _l25;
                // The update text goes into the last column, column 5. It has no trimming, like
                // the downloads text.
                textBlock26.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 5, global::Avalonia.Data.BindingPriority.Template);
                global::Avalonia.Controls.TextBlock textBlock27 = textBlock26;
                global::Avalonia.Data.BindingPriority priority16 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ext23 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush");
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.ForegroundProperty;
                object value16 = ext23.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                XamlDynamicSetters.SetTextBlockForegroundDynamic(textBlock27, priority16, value16);
                global::Avalonia.Controls.TextBlock textBlock28 = textBlock26;
                global::Avalonia.StyledProperty<string> prop13 = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext24 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.UpdatedAt(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.CompiledBinding binding9 = ext24.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // The caption uses UpdatedAt, while the tooltip below uses UpdatedAtRaw, another path that
                // differs from the caption as in the second pair.
                textBlock28.Bind((global::Avalonia.AvaloniaProperty)prop13, (global::Avalonia.Data.BindingBase)binding9);
                global::Avalonia.Data.BindingPriority priority17 = global::Avalonia.Data.BindingPriority.Template;
                global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension ext25 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.UpdatedAtRaw(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build());
                xamlContext.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.CompiledBinding value17 = ext25.ProvideValue(xamlContext);
                xamlContext.ProvideTargetProperty = null;
                // textBlock27 is the same control as textBlock26, so this tooltip belongs to the
                // update text.
                XamlDynamicSetters.SetControlToolTipTipDynamic(textBlock27, priority17, value17);
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_26).EndInit();
                // This pop closes the footer grid. The two that follow close the outer grid and
                // then the card, which leaves the parent stack as it was on entry.
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_20).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)_3).EndInit();
                xamlContext.PopParent();
                ((System.ComponentModel.ISupportInitialize)root).EndInit();
                // The root is returned only after its EndInit, so the caller receives a card whose
                // whole tree has been initialized, with its bindings attached and its templates
                // waiting to be realized.
                return root;
            }
        }
    }
