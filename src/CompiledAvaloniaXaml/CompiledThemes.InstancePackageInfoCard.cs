/*
 * Builds one package card as a tree of nested grids and returns its root. The tree has a square
 * picture, a header row with state tags, a name and an enable switch, and a footer row with
 * author, divider, keyword tags and version. Build_4 walks the tree depth first in a single pass.
 * It keeps the element being configured on top of the context's parent stack, so every markup
 * extension resolves against it. Values come from static resources looked up once, translation and
 * enum extensions, and compiled bindings against the card's data context. Item, panel and version
 * visuals are left to deferred factories in InstancePackageButtonParts that run only when needed.
 */
namespace CompiledAvaloniaXaml
{
    public partial class CompiledThemes
    {
        private partial class XamlClosure_26
        {
            /// <summary>
            /// Builds one package card and returns its root Grid. The outer grid has an Auto column
            /// for the square thumbnail and a Star column that holds a header row and a footer row.
            /// Every element is created, added to its parent, given its values between BeginInit
            /// and EndInit, and only then left. Each PushParent has a matching PopParent in the
            /// same block. The parent stack must be back at the root when the method returns, or
            /// later resource and binding lookups would resolve against the wrong element.
            /// </summary>
            public static unsafe object Build_4(global::System.IServiceProvider serviceProvider)
            {
                // The context is built from the caller's service provider and is handed to every
                // ProvideValue call in this method. Each static resource, translation key and
                // compiled binding below therefore resolves through this one context and whatever
                // that provider exposes.
                var context = CreateContext(serviceProvider);
                // The root Grid is created and stored as IntermediateRoot before any child exists.
                // It is therefore already in place as the context's root while each descendant is
                // built, added and bound beneath it.
                context.IntermediateRoot = new global::Avalonia.Controls.Grid();
                // __value is declared outside the nested blocks because it must still refer to the
                // root when the method returns. That return comes after the root's EndInit at the
                // close of those blocks.
                object __value;
                {
                    {
                        {
                            // BeginInit on the root opens an initialisation that stays open for
                            // the whole build. The matching EndInit runs only after the footer,
                            // the last child, has finished its own. The root therefore completes
                            // after every descendant.
                            __value = context.IntermediateRoot;
                            ((global::System.ComponentModel.ISupportInitialize)__value).BeginInit();
                            // __parent_2, __element_2 and __element_3 all refer to this one Grid.
                            // Each alias only names the role in which a following step reaches it:
                            // as pushed parent, as target of the margin, or as owner of the
                            // columns, rows and children.
                            var __parent_2 = (global::Avalonia.Controls.Grid)__value;
                            context.PushParent(__parent_2);
                            var __element_3 = __parent_2;
                            var __element_2 = __parent_2;
                            // Most values on this card use Template priority. Local values set
                            // later from code win over them, while style setters do not. A style
                            // meant to override margin, corner radius or text settings here would
                            // therefore need local values, not setters.
                            var __priority = global::Avalonia.Data.BindingPriority.Template;
                            // ProvideTargetProperty is set just before ProvideValue so the markup
                            // extension knows which property it feeds. It is cleared straight
                            // after, so a later extension never sees a stale target. The same set,
                            // provide, clear pattern repeats for every resource, translation and
                            // binding below.
                            context.ProvideTargetProperty = global::Avalonia.Layout.Layoutable.MarginProperty;
                            // The margin comes from the "CardContentMargin" resource, looked up
                            // once when the card is built. A later change to that resource does
                            // not reach cards that already exist.
                            var __value_6 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("CardContentMargin")).ProvideValue(context);
                            context.ProvideTargetProperty = null;
                            // The margin resource comes back from ProvideValue typed only as
                            // object, with its real type known at run time. It is passed together
                            // with the shared Template priority to a setter helper rather than to
                            // a typed SetValue.
                            XamlDynamicSetters.SetLayoutableMarginDynamic(__element_2, __priority, __value_6);
                            // __element_0 and __element_1 below are the root Grid again, used only
                            // to assign the column and row collections.
                            var __element_0 = __element_3;
                            // A fresh ColumnDefinitions collection is filled and then assigned
                            // whole, so the root ends with exactly these two columns and no
                            // others. Capacity is set to that count before the adds.
                            var __value_1 = new global::Avalonia.Controls.ColumnDefinitions();
                            __value_1.Capacity = 2;
                            // Column 0 is Auto and sizes itself to the square thumbnail. Column 1
                            // takes all remaining width for the header and footer. Spacing between
                            // them is 8.
                            __value_1.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                            // With one Star column of weight 1 next to an Auto column, all width
                            // the thumbnail leaves goes to the right column. For example, a card
                            // 400 wide inside its margin with a 46 wide thumbnail and the spacing
                            // of 8 leaves 400 - 46 - 8 = 346 for the header and footer.
                            __value_1.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1D, global::Avalonia.Controls.GridUnitType.Star)));
                            __element_0.ColumnDefinitions = __value_1;
                            // ColumnSpacing is stored with BindingPriority.Template written out
                            // rather than through __priority. The two hold the same value here,
                            // but editing __priority would not change this one.
                            __element_3.SetValue(global::Avalonia.Controls.Grid.ColumnSpacingProperty, 8d, global::Avalonia.Data.BindingPriority.Template);
                            var __element_1 = __element_3;
                            var __value_4 = new global::Avalonia.Controls.RowDefinitions();
                            __value_4.Capacity = 2;
                            // Both rows are Auto, so the card is exactly as tall as the header
                            // plus the footer. That total also sets the thumbnail size through the
                            // self-bound width.
                            __value_4.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                            __value_4.Add(new global::Avalonia.Controls.RowDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                            // Row 0 will hold the header grid and row 1 the footer grid, both in
                            // column 1. Only the thumbnail border crosses from one row into the
                            // other, through its RowSpan.
                            __element_1.RowDefinitions = __value_4;
                            // Children of the root are appended in build order: the thumbnail
                            // border first, then the header grid, then the footer grid. Grid.Row
                            // and Grid.Column, not this order, decide where each one is placed.
                            var __items_0 = __element_3.Children;
                            var __item_1 = new global::Avalonia.Controls.Border();
                            var __property_4 = __item_1;
                            {
                                ((global::System.ComponentModel.ISupportInitialize)__item_1).BeginInit();
                                {
                                    {
                                        // The border is added to the panel before its values are
                                        // set, inside BeginInit and EndInit. Change handling is
                                        // batched until the whole border is configured.
                                        __items_0.Add(__item_1);
                                        // __parent_3, __parent_4, __element_4 and __element_5 all
                                        // refer to the border held in __item_1 and __property_4.
                                        // The chain of aliases only carries that one border into
                                        // the push and into each setter below.
                                        var __parent_3 = __property_4;
                                        {
                                            var __parent_4 = __parent_3;
                                            // The border stays the current parent while its self
                                            // binding, brush and radius resource are provided. The
                                            // matching pop comes only after the corner radius, so
                                            // everything in between resolves with the border on
                                            // top of the stack.
                                            context.PushParent(__parent_4);
                                            var __element_5 = __parent_4;
                                            // The thumbnail spans both rows of the outer grid.
                                            // This is what gives it a height for the self-bound
                                            // Width further down. Dropping RowSpan would tie the
                                            // square to the header row alone.
                                            __element_5.SetValue(global::Avalonia.Controls.Grid.RowProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                                            __element_5.SetValue(global::Avalonia.Controls.Grid.RowSpanProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                                            // Column 0 is the Auto column, so the border's width
                                            // becomes that column's width. Because the width
                                            // follows the height, the left column ends up as wide
                                            // as the card's two rows are tall.
                                            __element_5.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                                            // The path starts at Self, so this binding reads from
                                            // the border itself. Every other binding on this card
                                            // reads from the data context.
                                            context.ProvideTargetProperty = global::Avalonia.Layout.Layoutable.WidthProperty;
                                            // Width is bound to this border's own Bounds.Height,
                                            // so the thumbnail stays square whatever height the
                                            // two rows give it. For example, rows of 26 and 20
                                            // with no spacing between them give a height of 46,
                                            // and the width follows at 46. The first layout pass
                                            // still sees a width of 0, because Bounds is only
                                            // filled in after arrange. The width then updates and
                                            // triggers a second pass. The loop settles because
                                            // height comes from the rows and never from the width.
                                            var __bindingValue_0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Self().Property(global::Avalonia.Visual.BoundsProperty, global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor).Property(XamlIlHelpers.BoundsHeight(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                            context.ProvideTargetProperty = null;
                                            // Bind keeps the width following Bounds for the card's
                                            // whole life. A later change in row height, such as a
                                            // taller header, resizes the square and its column as
                                            // well.
                                            __element_5.Bind(global::Avalonia.Layout.Layoutable.WidthProperty, __bindingValue_0);
                                            // ClipToBounds keeps anything drawn by the border
                                            // inside its own bounds, next to the name and footer
                                            // columns.
                                            __element_5.SetValue(global::Avalonia.Controls.Border.ClipToBoundsProperty, true, global::Avalonia.Data.BindingPriority.Template);
                                            // __element_4 is the same border again, now used for
                                            // Background and CornerRadius after the layout values
                                            // above.
                                            var __element_4 = __parent_4;
                                            // The thumbnail is drawn as an ImageBrush background,
                                            // not an Image child. This means the border's corner
                                            // radius shapes the picture. The brush is pushed as
                                            // parent while its Source binding is created, and
                                            // popped before it is assigned to the border.
                                            var __brush_0 = new global::Avalonia.Media.ImageBrush();
                                            context.PushParent(__brush_0);
                                            context.ProvideTargetProperty = global::Avalonia.Media.ImageBrush.SourceProperty;
                                            // Source follows Thumbnail. With no thumbnail the
                                            // brush has nothing to paint, and the square stays
                                            // empty but keeps its size.
                                            var __bindingValue_1 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Thumbnail(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                            context.ProvideTargetProperty = null;
                                            // Source is bound on the brush, not on the border. A
                                            // new Thumbnail therefore swaps the picture without
                                            // replacing the brush object that the border holds as
                                            // its Background.
                                            __brush_0.Bind(global::Avalonia.Media.ImageBrush.SourceProperty, __bindingValue_1);
                                            context.PopParent();
                                            // The brush is set with the shared Template priority,
                                            // like the other values here.
                                            __element_4.SetValue(global::Avalonia.Controls.Border.BackgroundProperty, __brush_0, __priority);
                                            context.ProvideTargetProperty = global::Avalonia.Controls.Border.CornerRadiusProperty;
                                            var __value_7 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallCornerRadius")).ProvideValue(context);
                                            context.ProvideTargetProperty = null;
                                            // The radius resource is handed to a setter helper as
                                            // an object at the shared Template priority, the same
                                            // way as the root's margin.
                                            XamlDynamicSetters.SetBorderCornerRadiusDynamic(__element_4, __priority, __value_7);
                                            // This pop undoes the border's push, so the root grid
                                            // is current parent again before the header grid is
                                            // started.
                                            context.PopParent();
                                        }
                                        ;
                                        ((global::System.ComponentModel.ISupportInitialize)__item_1).EndInit();
                                    }
                                }
                                ;
                            }
                            var __items_1 = __element_3.Children;
                            // The header is a Grid nested inside the root, so its three columns
                            // are measured on their own. They do not line up with the footer's
                            // four columns.
                            var __item_2 = new global::Avalonia.Controls.Grid();
                            var __property_5 = __item_2;
                            {
                                ((global::System.ComponentModel.ISupportInitialize)__item_2).BeginInit();
                                {
                                    {
                                        __items_1.Add(__item_2);
                                        var __parent_5 = __property_5;
                                        {
                                            var __parent_6 = __parent_5;
                                            // The header grid is pushed right after it is added.
                                            // It stays current parent while its tag row, name and
                                            // switch are built, and the pop after the switch block
                                            // undoes it.
                                            context.PushParent(__parent_6);
                                            var __element_7 = __parent_6;
                                            // Row 0 and column 1 place the header in the Star
                                            // column of the top row, to the right of the
                                            // thumbnail.
                                            __element_7.SetValue(global::Avalonia.Controls.Grid.RowProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                                            __element_7.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                                            var __element_6 = __parent_6;
                                            var __value_10 = new global::Avalonia.Controls.ColumnDefinitions();
                                            // Header layout: an Auto column for the state tags, a
                                            // Star column for the name, and an Auto column for the
                                            // switch. The name only gets what the tags and switch
                                            // leave, which is why it trims.
                                            __value_10.Capacity = 3;
                                            // For example, a header 346 wide with a tag row 60
                                            // wide and a switch 40 wide leaves 346 - 60 - 40 - 2 ×
                                            // 6 = 234 for the name. A longer name is then trimmed
                                            // to that width.
                                            __value_10.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                                            __value_10.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1D, global::Avalonia.Controls.GridUnitType.Star)));
                                            __value_10.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                                            // Assigning the whole collection gives the header
                                            // exactly three columns, numbered 0 to 2, matching the
                                            // Grid.Column values set on its children.
                                            __element_6.ColumnDefinitions = __value_10;
                                            // 6 units of spacing separate tags, name and switch.
                                            __element_7.SetValue(global::Avalonia.Controls.Grid.ColumnSpacingProperty, 6d, global::Avalonia.Data.BindingPriority.Template);
                                            var __items_2 = __element_7.Children;
                                            // A horizontal StackPanel in column 0 holds all three
                                            // tags. The header's first Auto column is therefore as
                                            // wide as the visible tags plus the spacing between
                                            // them.
                                            var __item_3 = new global::Avalonia.Controls.StackPanel();
                                            var __property_6 = __item_3;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_3).BeginInit();
                                                {
                                                    {
                                                        __items_2.Add(__item_3);
                                                        var __parent_7 = __property_6;
                                                        {
                                                            var __parent_8 = __parent_7;
                                                            // The stack panel is the current parent for all
                                                            // three tags. It is popped only once the kind tag is
                                                            // finished.
                                                            context.PushParent(__parent_8);
                                                            var __element_9 = __parent_8;
                                                            // Even with both state tags hidden, the row still
                                                            // holds the kind tag, which has no visibility
                                                            // binding here. Column 0 therefore does not shrink
                                                            // to nothing through these bindings alone.
                                                            __element_9.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                                                            __element_9.SetValue(global::Avalonia.Controls.StackPanel.OrientationProperty, global::Avalonia.Layout.Orientation.Horizontal, global::Avalonia.Data.BindingPriority.Template);
                                                            // The three tags sit side by side with 4 units
                                                            // between them. Hidden tags take no space, so the
                                                            // visible ones close up.
                                                            __element_9.SetValue(global::Avalonia.Controls.StackPanel.SpacingProperty, 4d, global::Avalonia.Data.BindingPriority.Template);
                                                            var __items_4 = __element_9.Children;
                                                            // The three tags are separate Tag controls built in
                                                            // turn. Their order in the stack, import, held and
                                                            // kind, is the order in which they appear from left
                                                            // to right.
                                                            var __item_5 = new global::Huskui.Avalonia.Controls.Tag();
                                                            var __property_7 = __item_5;
                                                            {
                                                                ((global::System.ComponentModel.ISupportInitialize)__item_5).BeginInit();
                                                                {
                                                                    {
                                                                        __items_4.Add(__item_5);
                                                                        var __parent_9 = __property_7;
                                                                        {
                                                                            var __parent_10 = __parent_9;
                                                                            // Pushing the tag makes it the parent while its
                                                                            // visibility binding, radius resource and translated
                                                                            // tooltip are provided.
                                                                            context.PushParent(__parent_10);
                                                                            var __element_11 = __parent_10;
                                                                            ((global::Avalonia.StyledElement)__element_11).Classes.Add("Primary");
                                                                            // The class is added before any value is provided.
                                                                            // This tag carries Primary, the second tag Warning,
                                                                            // and the kind tag no class, so styles keyed on
                                                                            // those classes can tell the tags apart.
                                                                            context.ProvideTargetProperty = global::Avalonia.Visual.IsVisibleProperty;
                                                                            // The first tag marks an imported package. It is
                                                                            // visible only when Entry.IsUserAdded is false,
                                                                            // because the Not converter inverts the flag. A
                                                                            // user-added package hides it.
                                                                            var __bindingValue_3 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Entry(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.IsUserAdded(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build())
                                                                            {
                                                                                Converter = global::Avalonia.Data.Converters.BoolConverters.Not,
                                                                            }.ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            // Bind keeps visibility live. When the entry raises
                                                                            // a change for IsUserAdded, or Entry itself is
                                                                            // replaced with notification, the tag appears or
                                                                            // disappears without the card being rebuilt.
                                                                            __element_11.Bind(global::Avalonia.Visual.IsVisibleProperty, __bindingValue_3);
                                                                            var __element_10 = __parent_10;
                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.CornerRadiusProperty;
                                                                            // All three tags and the thumbnail share the
                                                                            // "SmallCornerRadius" resource, so they round alike.
                                                                            var __value_13 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallCornerRadius")).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            XamlDynamicSetters.SetTemplatedControlCornerRadiusDynamic(__element_10, __priority, __value_13);
                                                                            var __element_8 = __parent_10;
                                                                            // The tooltip is stored through the ToolTip.Tip
                                                                            // attached property on the tag itself. It belongs to
                                                                            // the tag alone, not to the card or the stack panel.
                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                                                                            // The tooltip text comes from a translation key
                                                                            // rather than a literal, so it follows the chosen
                                                                            // language.
                                                                            var __value_14 = (new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.InstancePackageButton_ImportTagText)).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            XamlDynamicSetters.SetControlToolTipTipDynamic(__element_8, __priority, __value_14);
                                                                            var __property_12 = __element_8;
                                                                            // The icon becomes the tag's Content by a plain
                                                                            // property assignment rather than SetValue with a
                                                                            // priority. It is therefore held as a local value on
                                                                            // the tag, above the Template priority used
                                                                            // elsewhere.
                                                                            var __item_8 = new global::FluentIcons.Avalonia.SymbolIcon();
                                                                            {
                                                                                ((global::System.ComponentModel.ISupportInitialize)__item_8).BeginInit();
                                                                                {
                                                                                    // The icon is assigned as Content right after its
                                                                                    // BeginInit and before its own values are set. Its
                                                                                    // EndInit follows once alignment and symbol are in
                                                                                    // place.
                                                                                    __property_12.Content = __item_8;
                                                                                    var __resolvedPropertyGroup_0 = __item_8;
                                                                                    {
                                                                                        {
                                                                                            var __element_16 = __resolvedPropertyGroup_0;
                                                                                            // Centring the icon vertically keeps it level inside
                                                                                            // the tag whatever height the tag takes in the row.
                                                                                            __element_16.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                                                                                            // The icon is chosen by numeric Symbol value.
                                                                                            // Changing the icon means changing this number.
                                                                                            __element_16.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, (global::FluentIcons.Common.Symbol)(1080), global::Avalonia.Data.BindingPriority.Template);
                                                                                        }
                                                                                    }
                                                                                    ;
                                                                                    ((global::System.ComponentModel.ISupportInitialize)__item_8).EndInit();
                                                                                }
                                                                            }
                                                                            ;
                                                                            // Only the tag was pushed in this block, so this
                                                                            // single pop returns the stack panel to the top. The
                                                                            // icon was configured without being pushed.
                                                                            context.PopParent();
                                                                        }
                                                                        ;
                                                                        ((global::System.ComponentModel.ISupportInitialize)__item_5).EndInit();
                                                                    }
                                                                }
                                                                ;
                                                            }
                                                            var __items_5 = __element_9.Children;
                                                            // The second tag follows the same steps as the
                                                            // first, with its own class, visibility source,
                                                            // tooltip key and icon.
                                                            var __item_9 = new global::Huskui.Avalonia.Controls.Tag();
                                                            var __property_13 = __item_9;
                                                            {
                                                                ((global::System.ComponentModel.ISupportInitialize)__item_9).BeginInit();
                                                                {
                                                                    {
                                                                        __items_5.Add(__item_9);
                                                                        var __parent_11 = __property_13;
                                                                        {
                                                                            var __parent_12 = __parent_11;
                                                                            // The second tag is pushed as parent for its
                                                                            // binding, radius and tooltip, and popped once its
                                                                            // icon is set.
                                                                            context.PushParent(__parent_12);
                                                                            var __element_15 = __parent_12;
                                                                            ((global::Avalonia.StyledElement)__element_15).Classes.Add("Warning");
                                                                            context.ProvideTargetProperty = global::Avalonia.Visual.IsVisibleProperty;
                                                                            // The warning tag is bound directly to
                                                                            // Entry.IsUpdateHeld, so it appears only while
                                                                            // updates for this package are held back.
                                                                            var __bindingValue_4 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Entry(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.IsUpdateHeld(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            // Unlike the import tag, no converter is set here,
                                                                            // so the IsUpdateHeld value reaches IsVisible
                                                                            // unchanged.
                                                                            __element_15.Bind(global::Avalonia.Visual.IsVisibleProperty, __bindingValue_4);
                                                                            var __element_14 = __parent_12;
                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.CornerRadiusProperty;
                                                                            var __value_19 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallCornerRadius")).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            XamlDynamicSetters.SetTemplatedControlCornerRadiusDynamic(__element_14, __priority, __value_19);
                                                                            var __element_12 = __parent_12;
                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                                                                            var __value_20 = (new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.InstancePackageButton_UpdateHeldToolTipText)).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            XamlDynamicSetters.SetControlToolTipTipDynamic(__element_12, __priority, __value_20);
                                                                            var __property_24 = __element_12;
                                                                            var __item_14 = new global::FluentIcons.Avalonia.SymbolIcon();
                                                                            {
                                                                                ((global::System.ComponentModel.ISupportInitialize)__item_14).BeginInit();
                                                                                {
                                                                                    // As with the first tag, the icon is assigned
                                                                                    // directly and held as the tag's local Content.
                                                                                    __property_24.Content = __item_14;
                                                                                    var __resolvedPropertyGroup_1 = __item_14;
                                                                                    {
                                                                                        {
                                                                                            var __element_18 = __resolvedPropertyGroup_1;
                                                                                            __element_18.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                                                                                            // The held-back tag carries its own icon, also
                                                                                            // chosen by numeric value, and its own translated
                                                                                            // tooltip.
                                                                                            __element_18.SetValue(global::FluentIcons.Avalonia.SymbolIcon.SymbolProperty, (global::FluentIcons.Common.Symbol)(1381), global::Avalonia.Data.BindingPriority.Template);
                                                                                        }
                                                                                    }
                                                                                    ;
                                                                                    ((global::System.ComponentModel.ISupportInitialize)__item_14).EndInit();
                                                                                }
                                                                            }
                                                                            ;
                                                                            // This pop undoes the second tag's push, leaving the
                                                                            // stack panel as current parent for the kind tag.
                                                                            context.PopParent();
                                                                        }
                                                                        ;
                                                                        ((global::System.ComponentModel.ISupportInitialize)__item_9).EndInit();
                                                                    }
                                                                }
                                                                ;
                                                            }
                                                            var __items_6 = __element_9.Children;
                                                            // The third tag has no visibility binding and no
                                                            // class in this code, so nothing here hides it. It
                                                            // shows the package kind as text rather than as an
                                                            // icon.
                                                            var __item_10 = new global::Huskui.Avalonia.Controls.Tag();
                                                            var __property_25 = __item_10;
                                                            {
                                                                ((global::System.ComponentModel.ISupportInitialize)__item_10).BeginInit();
                                                                {
                                                                    {
                                                                        __items_6.Add(__item_10);
                                                                        var __parent_13 = __property_25;
                                                                        {
                                                                            var __parent_14 = __parent_13;
                                                                            // The kind tag is pushed before its radius is
                                                                            // provided. It stays pushed while its TextBlock
                                                                            // content is built inside it.
                                                                            context.PushParent(__parent_14);
                                                                            var __element_19 = __parent_14;
                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.TemplatedControl.CornerRadiusProperty;
                                                                            var __value_27 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SmallCornerRadius")).ProvideValue(context);
                                                                            context.ProvideTargetProperty = null;
                                                                            XamlDynamicSetters.SetTemplatedControlCornerRadiusDynamic(__element_19, __priority, __value_27);
                                                                            var __property_35 = __element_19;
                                                                            // A TextBlock as content makes this tag's width
                                                                            // follow the length of the localised kind text,
                                                                            // while the other two tags hold a single icon each.
                                                                            var __item_17 = new global::Avalonia.Controls.TextBlock();
                                                                            var __property_37 = __item_17;
                                                                            {
                                                                                ((global::System.ComponentModel.ISupportInitialize)__item_17).BeginInit();
                                                                                {
                                                                                    {
                                                                                        // The TextBlock is assigned as Content, a local
                                                                                        // value, right after its BeginInit and before any of
                                                                                        // its values are provided.
                                                                                        __property_35.Content = __item_17;
                                                                                        var __parent_16 = __property_37;
                                                                                        {
                                                                                            var __parent_17 = __parent_16;
                                                                                            // The TextBlock is pushed so that both the inner
                                                                                            // Kind binding and the enum extension run with it as
                                                                                            // the current parent.
                                                                                            context.PushParent(__parent_17);
                                                                                            var __element_21 = __parent_17;
                                                                                            // Text is set as the target while the inner Kind
                                                                                            // binding is provided, then cleared. It is set once
                                                                                            // more for the extension itself.
                                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                                                                                            // The kind tag shows Kind through
                                                                                            // LocalizedEnumExtension, so the text follows the
                                                                                            // current language rather than the enum member name.
                                                                                            // "Kind" is the FallbackValue shown when the binding
                                                                                            // cannot produce a value.
                                                                                            var __bindingValue_2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Kind(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                                                                            // At this point the Kind binding has been provided
                                                                                            // but not attached to anything. It serves only as
                                                                                            // the input handed to the extension's constructor.
                                                                                            context.ProvideTargetProperty = null;
                                                                                            // The binding is wrapped by the extension rather
                                                                                            // than applied directly, so it is the extension's
                                                                                            // ProvideValue result that reaches TextBlock.Text.
                                                                                            var __extension_0 = new global::Polymerium.Avalonia.Converters.LocalizedEnumExtension(__bindingValue_2)
                                                                                            {
                                                                                                FallbackValue = "Kind",
                                                                                            };
                                                                                            // The target was cleared after the inner binding, so
                                                                                            // it is set again here. The extension's ProvideValue
                                                                                            // therefore runs with Text as its declared target.
                                                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                                                                                            var __value_33 = __extension_0.ProvideValue(context);
                                                                                            context.ProvideTargetProperty = null;
                                                                                            // The extension's result is typed only as object. It
                                                                                            // goes to Text through a setter helper at the shared
                                                                                            // priority, not through Bind as the name text does.
                                                                                            XamlDynamicSetters.SetTextBlockTextDynamic(__element_21, __priority, __value_33);
                                                                                            // Pops the TextBlock. The kind tag is current parent
                                                                                            // again until its own pop below.
                                                                                            context.PopParent();
                                                                                        }
                                                                                        ;
                                                                                        ((global::System.ComponentModel.ISupportInitialize)__item_17).EndInit();
                                                                                    }
                                                                                }
                                                                                ;
                                                                            }
                                                                            // This pop closes the kind tag, the last of the
                                                                            // three, and the stack panel becomes current parent
                                                                            // once more.
                                                                            context.PopParent();
                                                                        }
                                                                        ;
                                                                        ((global::System.ComponentModel.ISupportInitialize)__item_10).EndInit();
                                                                    }
                                                                }
                                                                ;
                                                            }
                                                            // Pops the tag row, leaving the header grid on top
                                                            // before the name TextBlock is built.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_3).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            var __items_3 = __element_7.Children;
                                            // The name TextBlock is the header's middle child. It
                                            // sits in the Star column between the tag row and the
                                            // switch.
                                            var __item_11 = new global::Avalonia.Controls.TextBlock();
                                            var __property_8 = __item_11;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_11).BeginInit();
                                                {
                                                    {
                                                        __items_3.Add(__item_11);
                                                        var __parent_15 = __property_8;
                                                        {
                                                            var __parent_16 = __parent_15;
                                                            // The name TextBlock is pushed as parent while its
                                                            // font resources and its Name binding are provided.
                                                            context.PushParent(__parent_16);
                                                            var __element_17 = __parent_16;
                                                            __element_17.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                                                            // Vertical centring keeps the single line of the
                                                            // name level with the tags and switch beside it when
                                                            // the row is taller than the text.
                                                            __element_17.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                                                            var __element_16 = __parent_16;
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontSizeProperty;
                                                            // The name uses the "LargeFontSize" and
                                                            // "ControlStrongFontWeight" resources so it stands
                                                            // out from the footer text.
                                                            var __value_44 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("LargeFontSize")).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // The size resource goes to FontSize through a
                                                            // setter helper at the shared priority, as an object
                                                            // whose type is known only at run time.
                                                            XamlDynamicSetters.SetTextBlockFontSizeDynamic(__element_16, __priority, __value_44);
                                                            var __element_15 = __parent_16;
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontWeightProperty;
                                                            var __value_45 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlStrongFontWeight")).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            XamlDynamicSetters.SetTextBlockFontWeightDynamic(__element_15, __priority, __value_45);
                                                            // Text is attached with Bind, and the compiled path
                                                            // reads Name through change notification. A later
                                                            // change to Name on the data context therefore
                                                            // updates the header.
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                                                            var __bindingValue_5 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Name(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build())
                                                            {
                                                                // "Name" is shown only when the Name binding cannot
                                                                // produce a value.
                                                                FallbackValue = "Name",
                                                            }.ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            __element_17.Bind(global::Avalonia.Controls.TextBlock.TextProperty, __bindingValue_5);
                                                            // Character ellipsis trimming stops a long name from
                                                            // pushing the switch out of its column. The Star
                                                            // column gives the name a finite width to trim
                                                            // against.
                                                            __element_17.SetValue(global::Avalonia.Controls.TextBlock.TextTrimmingProperty, global::Avalonia.Media.TextTrimming.CharacterEllipsis, global::Avalonia.Data.BindingPriority.Template);
                                                            // Pops the name TextBlock, returning the header grid
                                                            // to the top of the stack for the switch.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_11).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            var __items_7 = __element_7.Children;
                                            // The ToggleSwitch is the header's last child. It is
                                            // built like the others: added, pushed, configured,
                                            // then popped.
                                            var __item_12 = new global::Avalonia.Controls.ToggleSwitch();
                                            var __property_9 = __item_12;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_12).BeginInit();
                                                {
                                                    {
                                                        __items_7.Add(__item_12);
                                                        var __parent_17 = __property_9;
                                                        {
                                                            var __parent_18 = __parent_17;
                                                            context.PushParent(__parent_18);
                                                            var __element_23 = __parent_18;
                                                            // Column 2 is the right Auto column, so the switch
                                                            // sits at the header's right edge with 6 units
                                                            // between it and the name.
                                                            __element_23.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.ToggleButton.IsCheckedProperty;
                                                            // The binding is TwoWay, so flipping the switch
                                                            // writes straight into Entry.IsEnabled, and a change
                                                            // from the model moves the switch. The path runs
                                                            // through Entry, so if Entry is replaced and raises
                                                            // change notification, the switch rebinds to the new
                                                            // entry.
                                                            var __bindingValue_6 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Entry(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.IsEnabled(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build())
                                                            {
                                                                Mode = global::Avalonia.Data.BindingMode.TwoWay,
                                                            }.ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // This is the only binding on the card whose mode is
                                                            // set explicitly. The switch is the one control here
                                                            // meant to write back to the entry.
                                                            __element_23.Bind(global::Avalonia.Controls.Primitives.ToggleButton.IsCheckedProperty, __bindingValue_6);
                                                            // The on and off labels are set to null so the
                                                            // switch shows only its knob. This keeps the Auto
                                                            // column at the right end of the header narrow.
                                                            __element_23.SetValue(global::Avalonia.Controls.ToggleSwitch.OffContentProperty, (object)(null), global::Avalonia.Data.BindingPriority.Template);
                                                            __element_23.SetValue(global::Avalonia.Controls.ToggleSwitch.OnContentProperty, (object)(null), global::Avalonia.Data.BindingPriority.Template);
                                                            // Pops the switch. The next pop closes the header
                                                            // grid itself.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_12).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            // This pop undoes the header grid's push, so the root
                                            // grid is current parent again before the footer is
                                            // built.
                                            context.PopParent();
                                        }
                                        ;
                                        ((global::System.ComponentModel.ISupportInitialize)__item_2).EndInit();
                                    }
                                }
                                ;
                            }
                            var __items_8 = __element_3.Children;
                            // The footer is a second nested Grid, independent of the header's
                            // columns. Its author column need not line up with the header's tag
                            // column.
                            var __item_13 = new global::Avalonia.Controls.Grid();
                            var __property_10 = __item_13;
                            {
                                ((global::System.ComponentModel.ISupportInitialize)__item_13).BeginInit();
                                {
                                    {
                                        __items_8.Add(__item_13);
                                        var __parent_19 = __property_10;
                                        {
                                            var __parent_20 = __parent_19;
                                            // The footer grid is pushed after it is added and is
                                            // current parent for its four children. It is popped
                                            // after the version area.
                                            context.PushParent(__parent_20);
                                            var __element_25 = __parent_20;
                                            // Row 1 and column 1 put the footer in the Star column
                                            // beneath the header, beside the lower part of the
                                            // thumbnail.
                                            __element_25.SetValue(global::Avalonia.Controls.Grid.RowProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                                            __element_25.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                                            var __element_24 = __parent_20;
                                            var __value_54 = new global::Avalonia.Controls.ColumnDefinitions();
                                            // Footer layout: an Auto column for the author, an
                                            // Auto column for the divider, a Star column for the
                                            // keyword tags, and an Auto column for the version.
                                            // The tags absorb any width the other three leave, and
                                            // the version stays pinned at the right edge.
                                            __value_54.Capacity = 4;
                                            // For example, a footer 346 wide with an author 80
                                            // wide, a divider 1 wide and a version 50 wide leaves
                                            // 346 - 80 - 1 - 50 - 3 × 8 = 191 for the keyword
                                            // tags.
                                            __value_54.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                                            __value_54.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                                            __value_54.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(1D, global::Avalonia.Controls.GridUnitType.Star)));
                                            __value_54.Add(new global::Avalonia.Controls.ColumnDefinition(new global::Avalonia.Controls.GridLength(0D, global::Avalonia.Controls.GridUnitType.Auto)));
                                            // The whole collection is assigned at once, giving
                                            // columns 0 to 3 to match the Grid.Column values set
                                            // on the four footer children.
                                            __element_24.ColumnDefinitions = __value_54;
                                            // The footer uses 8 units of spacing, wider than the
                                            // header's 6.
                                            __element_25.SetValue(global::Avalonia.Controls.Grid.ColumnSpacingProperty, 8d, global::Avalonia.Data.BindingPriority.Template);
                                            var __items_10 = __element_25.Children;
                                            // The author TextBlock is the footer's first child, in
                                            // the left Auto column.
                                            var __item_15 = new global::Avalonia.Controls.TextBlock();
                                            var __property_14 = __item_15;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_15).BeginInit();
                                                {
                                                    {
                                                        __items_10.Add(__item_15);
                                                        var __parent_21 = __property_14;
                                                        {
                                                            var __parent_22 = __parent_21;
                                                            // The author TextBlock is pushed as parent while its
                                                            // weight, brush and Author binding are provided.
                                                            context.PushParent(__parent_22);
                                                            var __element_27 = __parent_22;
                                                            __element_27.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 0, global::Avalonia.Data.BindingPriority.Template);
                                                            // Column 0 is Auto, so it grows with the author
                                                            // text. A long author narrows the keyword tag
                                                            // column, the only Star column, rather than the
                                                            // version.
                                                            __element_27.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                                                            var __element_26 = __parent_22;
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.FontWeightProperty;
                                                            var __value_61 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlStrongFontWeight")).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // The author shares the name's strong weight
                                                            // resource. It differs from the name in size, since
                                                            // no font size is set here, and in colour.
                                                            XamlDynamicSetters.SetTextBlockFontWeightDynamic(__element_26, __priority, __value_61);
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.ForegroundProperty;
                                                            // The author is drawn with the secondary foreground
                                                            // brush so it reads as less prominent than the name.
                                                            var __value_62 = (new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ControlSecondaryForegroundBrush")).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // The brush is a static resource, so the author
                                                            // keeps the brush object that was found when the
                                                            // card was built.
                                                            XamlDynamicSetters.SetTextBlockForegroundDynamic(__element_26, __priority, __value_62);
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                                                            var __bindingValue_7 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Author(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build())
                                                            {
                                                                // The author is formatted with a leading "@". For
                                                                // example, an author of "Steve" shows as "@Steve".
                                                                // "Author" is the fallback when the binding cannot
                                                                // produce a value.
                                                                StringFormat = "@{0}",
                                                                FallbackValue = "Author",
                                                            }.ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // Bind keeps the author text live, so a change to
                                                            // Author on the data context is formatted and shown
                                                            // again.
                                                            __element_27.Bind(global::Avalonia.Controls.TextBlock.TextProperty, __bindingValue_7);
                                                            // Pops the author TextBlock, leaving the footer grid
                                                            // on top for the divider.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_15).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            var __items_11 = __element_25.Children;
                                            // The Divider sits in the footer's second Auto column,
                                            // between the author and the keyword tags.
                                            var __item_16 = new global::Huskui.Avalonia.Controls.Divider();
                                            var __property_15 = __item_16;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_16).BeginInit();
                                                {
                                                    {
                                                        __items_11.Add(__item_16);
                                                        var __parent_23 = __property_15;
                                                        {
                                                            var __parent_24 = __parent_23;
                                                            // The divider is pushed as parent while its margin,
                                                            // visibility binding and orientation are set.
                                                            context.PushParent(__parent_24);
                                                            var __element_29 = __parent_24;
                                                            // Column 1 is Auto, so its width follows the
                                                            // divider's own width.
                                                            __element_29.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 1, global::Avalonia.Data.BindingPriority.Template);
                                                            // The divider is inset by 4 at top and bottom, so it
                                                            // stays shorter than the footer row.
                                                            __element_29.SetValue(global::Avalonia.Layout.Layoutable.MarginProperty, new global::Avalonia.Thickness(0D, 4D, 0D, 4D), global::Avalonia.Data.BindingPriority.Template);
                                                            context.ProvideTargetProperty = global::Avalonia.Visual.IsVisibleProperty;
                                                            // The divider between the author and the keyword
                                                            // tags is shown only when Entry.Tags.Count is
                                                            // non-zero. With zero tags, nothing sits after the
                                                            // author to separate. Count is read through change
                                                            // notification, so the divider follows the
                                                            // collection only if Tags raises notifications for
                                                            // Count.
                                                            var __bindingValue_8 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Entry(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.Tags(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.Count(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build())
                                                            {
                                                                // For example, a Count of 3 gives true and shows the
                                                                // divider, while a Count of 0 gives false and hides
                                                                // it.
                                                                Converter = global::Huskui.Avalonia.Converters.NumberConverters.IsNonZero,
                                                            }.ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // Bind keeps visibility in step with the whole path.
                                                            // Replacing Entry, or Tags on it, with change
                                                            // notification makes Count be read again.
                                                            __element_29.Bind(global::Avalonia.Visual.IsVisibleProperty, __bindingValue_8);
                                                            // The divider is vertical so it stands between
                                                            // columns instead of spanning them.
                                                            __element_29.SetValue(global::Huskui.Avalonia.Controls.Divider.OrientationProperty, global::Avalonia.Layout.Orientation.Vertical, global::Avalonia.Data.BindingPriority.Template);
                                                            // Pops the divider, returning the footer grid to the
                                                            // top for the keyword tag list.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_16).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            var __items_12 = __element_25.Children;
                                            // An ItemsControl in the footer lists the entry's
                                            // keyword tags, one item per element of Tags.
                                            var __item_18 = new global::Avalonia.Controls.ItemsControl();
                                            var __property_26 = __item_18;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_18).BeginInit();
                                                {
                                                    {
                                                        __items_12.Add(__item_18);
                                                        var __parent_25 = __property_26;
                                                        {
                                                            var __parent_26 = __parent_25;
                                                            // The ItemsControl is pushed as parent while its
                                                            // ItemsSource binding and both of its templates are
                                                            // created.
                                                            context.PushParent(__parent_26);
                                                            var __element_31 = __parent_26;
                                                            // Column 2 is the footer's only Star column. The tag
                                                            // list therefore gets whatever width the author,
                                                            // divider and version leave.
                                                            __element_31.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 2, global::Avalonia.Data.BindingPriority.Template);
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.ItemsControl.ItemsSourceProperty;
                                                            // The keyword tags come from Entry.Tags. If Tags
                                                            // raises collection change notification, the
                                                            // ItemsControl tracks added and removed tags without
                                                            // the card being rebuilt.
                                                            var __bindingValue_9 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Entry(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Property(XamlIlHelpers.Tags(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // Tags is read through two separate bindings on this
                                                            // card: one here for the items and one on the
                                                            // divider for Count.
                                                            __element_31.Bind(global::Avalonia.Controls.ItemsControl.ItemsSourceProperty, __bindingValue_9);
                                                            var __template_0 = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                                                            // The DataTemplate is pushed while its DataType and
                                                            // deferred content are set, then popped before it
                                                            // becomes the ItemTemplate.
                                                            context.PushParent(__template_0);
                                                            __template_0.DataType = typeof(string);
                                                            // The item template's content is built lazily
                                                            // as a tag chip, once for each tag string, rather
                                                            // than now. DataType is string, so Tags is expected
                                                            // to hold strings. Items of another type would not
                                                            // match this template.
                                                            __template_0.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildLabelTag, context);
                                                            context.PopParent();
                                                            // The item template is stored at Template priority
                                                            // once it is complete. Its content stays unbuilt
                                                            // until items are created from Tags.
                                                            __element_31.SetValue(global::Avalonia.Controls.ItemsControl.ItemTemplateProperty, __template_0, global::Avalonia.Data.BindingPriority.Template);
                                                            // The panel template is created inline and is not
                                                            // pushed onto the parent stack, unlike the item
                                                            // template. Its deferred factory still receives the
                                                            // context.
                                                            __element_31.SetValue(global::Avalonia.Controls.ItemsControl.ItemsPanelProperty, new global::Avalonia.Markup.Xaml.Templates.ItemsPanelTemplate()
                                                            {
                                                                // The items panel content is likewise deferred, to
                                                                // a horizontal row, created when the ItemsControl
                                                                // first needs a panel.
                                                                Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildHorizontalPanel, context),
                                                            }, global::Avalonia.Data.BindingPriority.Template);
                                                            // Pops the ItemsControl, leaving the footer grid on
                                                            // top for the version area.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_18).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            var __items_13 = __element_25.Children;
                                            // A ContentControl in the last Auto column holds the
                                            // version. That column's width follows whichever
                                            // version visual is chosen.
                                            var __item_20 = new global::Avalonia.Controls.ContentControl();
                                            var __property_27 = __item_20;
                                            {
                                                ((global::System.ComponentModel.ISupportInitialize)__item_20).BeginInit();
                                                {
                                                    {
                                                        __items_13.Add(__item_20);
                                                        var __parent_27 = __property_27;
                                                        {
                                                            var __parent_28 = __parent_27;
                                                            // The ContentControl is pushed as parent while its
                                                            // Content binding and two DataTemplates are created.
                                                            context.PushParent(__parent_28);
                                                            var __element_33 = __parent_28;
                                                            // Column 3 is Auto and last, so the version sits at
                                                            // the footer's right edge with 8 units of spacing
                                                            // before it.
                                                            __element_33.SetValue(global::Avalonia.Controls.Grid.ColumnProperty, 3, global::Avalonia.Data.BindingPriority.Template);
                                                            // The version area is centred vertically, like the
                                                            // author, so both line up in the footer row.
                                                            __element_33.SetValue(global::Avalonia.Layout.Layoutable.VerticalAlignmentProperty, global::Avalonia.Layout.VerticalAlignment.Center, global::Avalonia.Data.BindingPriority.Template);
                                                            context.ProvideTargetProperty = global::Avalonia.Controls.ContentControl.ContentProperty;
                                                            // Content is bound to Version, and the two
                                                            // DataTemplates added next pick the visual by
                                                            // runtime type. An InstancePackageVersionModel is
                                                            // shown as its version text and an
                                                            // InstancePackageUnspecifiedVersionModel as the auto tag.
                                                            // A Version of any other type matches neither
                                                            // template here, so lookup continues further up the
                                                            // tree.
                                                            var __bindingValue_10 = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Property(XamlIlHelpers.Version(), global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateInpcPropertyAccessor).Build()).ProvideValue(context);
                                                            context.ProvideTargetProperty = null;
                                                            // Content is applied through a setter helper that is
                                                            // handed the binding object itself and the shared
                                                            // priority. The author text, by contrast, is
                                                            // attached with Bind.
                                                            XamlDynamicSetters.SetContentControlContentDynamic(__element_33, __priority, __bindingValue_10);
                                                            // These DataTemplates are scoped to this
                                                            // ContentControl, so they do not affect Version
                                                            // content shown elsewhere.
                                                            var __collection_1 = ((global::Avalonia.Controls.Control)__element_33).DataTemplates;
                                                            var __template_1 = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                                                            // Each DataTemplate is pushed while its DataType and
                                                            // deferred content are set, and popped before it is
                                                            // added to the collection.
                                                            context.PushParent(__template_1);
                                                            // Templates are matched in the order they were
                                                            // added. The concrete model template goes first, so
                                                            // if the two model types are ever related by
                                                            // inheritance, this order decides which template
                                                            // wins.
                                                            __template_1.DataType = typeof(global::Polymerium.Avalonia.Models.InstancePackageVersionModel);
                                                            // The factory for the version text runs only when
                                                            // Content holds a value this template matches. No
                                                            // version visual is built for a Version it does not
                                                            // match.
                                                            __template_1.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildVersionText, context);
                                                            context.PopParent();
                                                            __collection_1.Add(__template_1);
                                                            var __collection_2 = ((global::Avalonia.Controls.Control)__element_33).DataTemplates;
                                                            var __template_2 = new global::Avalonia.Markup.Xaml.Templates.DataTemplate();
                                                            context.PushParent(__template_2);
                                                            __template_2.DataType = typeof(global::Polymerium.Avalonia.Models.InstancePackageUnspecifiedVersionModel);
                                                            // The auto tag is built by its own deferred factory,
                                                            // and only when Version holds a value that matches
                                                            // this DataType.
                                                            __template_2.Content = global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<global::Avalonia.Controls.Control>((nint)(delegate*<global::System.IServiceProvider, object>)&global::Polymerium.Avalonia.Controls.InstancePackageButtonParts.BuildAutoVersionTag, context);
                                                            context.PopParent();
                                                            // With Version null, the ContentControl has no
                                                            // content to match, so neither factory runs.
                                                            __collection_2.Add(__template_2);
                                                            // This pop matches the push for the version control,
                                                            // leaving the footer grid as the current parent.
                                                            context.PopParent();
                                                        }
                                                        ;
                                                        ((global::System.ComponentModel.ISupportInitialize)__item_20).EndInit();
                                                    }
                                                }
                                                ;
                                            }
                                            // This pop undoes the footer grid's push. The root
                                            // grid is then the only element from this method still
                                            // on the stack.
                                            context.PopParent();
                                        }
                                        ;
                                        ((global::System.ComponentModel.ISupportInitialize)__item_13).EndInit();
                                    }
                                }
                                ;
                            }
                            // This final pop matches the push of the root grid. The stack is now
                            // balanced for the caller.
                            context.PopParent();
                        }
                        ;
                        ((global::System.ComponentModel.ISupportInitialize)__value).EndInit();
                    }
                }
                ;
                // The returned object is the root grid, fully initialised and with every binding
                // attached.
                return __value;
            }
        }
    }
}
