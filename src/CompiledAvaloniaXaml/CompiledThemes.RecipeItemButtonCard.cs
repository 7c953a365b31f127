/*
 * Builds a card layout on each call to Build_3: a square thumbnail spans both rows on the left, a
 * header row holds a kind tag, the title and a tag list or fallback text, and a footer row holds a
 * note or fallback text plus the author. Plain bindings such as Kind, ProjectName and Author
 * resolve against the inherited DataContext. OwnerBinding instead reads through the DataContext of
 * the nearest RecipeItemButton ancestor. Sizes, brushes and corner radii come from resource keys
 * through BindResource, and markup extension results go through SetMarkupValue, which binds or
 * sets depending on what the extension returned.
 */
#pragma warning disable 105
using System;
using System.ComponentModel;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;
#nullable disable
namespace CompiledAvaloniaXaml
{
    public partial class CompiledThemes
    {
        private partial class XamlClosure_36
        {
            public static object Build_3(IServiceProvider serviceProvider)
            {
                // The root has two columns and two rows: column 0 (Auto) holds the thumbnail
                // across both rows, and column 1 (*) holds the header in row 0 and the footer in
                // row 1.
                var root = new Grid();
                ((ISupportInitialize)root).BeginInit();
                BindResource(root, Layoutable.MarginProperty, "CardContentMargin");
                root.ColumnDefinitions = new ColumnDefinitions("Auto,*");
                // An 8 px gap separates the thumbnail column from the text column.
                root.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);
                root.RowDefinitions = new RowDefinitions("Auto,Auto");

                // Thumbnail
                var thumbnail = new Border();
                ((ISupportInitialize)thumbnail).BeginInit();
                root.Children.Add(thumbnail);
                thumbnail.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                // Spanning both rows makes the thumbnail's height the sum of the header and footer
                // row heights.
                thumbnail.SetValue(Grid.RowSpanProperty, 2, BindingPriority.Template);
                thumbnail.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                // Width follows the border's own laid-out height, so the thumbnail stays square.
                // If the two rows lay out to 40 px, the width becomes 40 and the Auto column
                // widens to match. Before the first layout the height is 0, so the width starts at
                // 0.
                thumbnail.Bind(Layoutable.WidthProperty,
                    new Binding("Bounds.Height") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });
                // Clipping keeps the stretched image from painting outside the border.
                thumbnail.SetValue(Visual.ClipToBoundsProperty, true, BindingPriority.Template);
                BindResource(thumbnail, Border.CornerRadiusProperty, "SmallCornerRadius");
                var thumbnailBrush = new ImageBrush();
                // The brush is not in the visual tree, so the border is the binding's source. The
                // binding then resolves Thumbnail against the border's DataContext.
                thumbnailBrush.Bind(ImageBrushLoader.SourceProperty, new Binding("DataContext.Thumbnail") { Source = thumbnail });
                // UniformToFill fills the square and crops the overflow. A 200×100 image shown in
                // a 40 px square scales to 80×40, then 40 px of width is cut off.
                thumbnailBrush.SetValue(TileBrush.StretchProperty, Stretch.UniformToFill, BindingPriority.Template);
                // The brush is the border's background, so the image is painted as the border's
                // fill rather than as a child element.
                thumbnail.SetValue(Border.BackgroundProperty, thumbnailBrush, BindingPriority.Template);
                ((ISupportInitialize)thumbnail).EndInit();

                // Header: kind, title and tags
                var header = new Grid();
                ((ISupportInitialize)header).BeginInit();
                root.Children.Add(header);
                header.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                header.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                // The title's * column takes whatever width the Auto kind tag and the tag area
                // leave, and its text is trimmed with an ellipsis when it does not fit.
                header.ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto");
                header.SetValue(Grid.ColumnSpacingProperty, 6d, BindingPriority.Template);

                var kindTag = new Tag();
                ((ISupportInitialize)kindTag).BeginInit();
                header.Children.Add(kindTag);
                kindTag.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                kindTag.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                BindResource(kindTag, TemplatedControl.CornerRadiusProperty, "SmallCornerRadius");
                var kindText = new TextBlock();
                ((ISupportInitialize)kindText).BeginInit();
                kindTag.Content = kindText;
                // LocalizedEnumExtension wraps a binding to Kind. Its ProvideValue result may be a
                // binding or a plain value, so SetMarkupValue chooses how to apply it.
                SetMarkupValue(kindText, TextBlock.TextProperty,
                    new LocalizedEnumExtension(new Binding("Kind")).ProvideValue(serviceProvider));
                ((ISupportInitialize)kindText).EndInit();
                ((ISupportInitialize)kindTag).EndInit();

                var titleText = new TextBlock();
                ((ISupportInitialize)titleText).BeginInit();
                header.Children.Add(titleText);
                titleText.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                titleText.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                BindResource(titleText, TextBlock.FontSizeProperty, "LargeFontSize");
                BindResource(titleText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                // Unlike the OwnerBinding calls, this binding reads ProjectName from the
                // DataContext this element inherits.
                titleText.Bind(TextBlock.TextProperty, new Binding("ProjectName"));
                titleText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
                ((ISupportInitialize)titleText).EndInit();

                var tags = new ItemsControl();
                ((ISupportInitialize)tags).BeginInit();
                header.Children.Add(tags);
                tags.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                // Capping the tag area at 280 px keeps a long tag list from squeezing the title
                // column to nothing.
                tags.SetValue(Layoutable.MaxWidthProperty, 280d, BindingPriority.Template);
                tags.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // The tag list shows only when Tags.Count is non-zero. noTagsText sits in the same
                // cell with the IsZero converter, so for a given count one of the two is visible.
                tags.Bind(Visual.IsVisibleProperty, OwnerBinding("Tags.Count", NumberConverters.IsNonZero));
                tags.Bind(ItemsControl.ItemsSourceProperty, OwnerBinding("Tags"));
                // The FuncTemplate builds a new panel each time the items panel is created, so
                // panels are never shared between cards.
                tags.SetValue(ItemsControl.ItemsPanelProperty,
                    new FuncTemplate<Panel>(() => (Panel)XamlClosure_16.Build_4(serviceProvider)), BindingPriority.Template);
                // The item template is typed for strings, so each tag is expected to be a string.
                // Every item gets a fresh control from Build_5 (the tag row and tag chip of the
                // modpack list card have this shape).
                tags.SetValue(ItemsControl.ItemTemplateProperty,
                    new FuncDataTemplate<string>((item, scope) => (Control)XamlClosure_16.Build_5(serviceProvider)),
                    BindingPriority.Template);
                ((ISupportInitialize)tags).EndInit();

                // This text shares column 2 with the tag list and is its opposite case, shown when
                // Tags.Count is 0.
                var noTagsText = new TextBlock();
                ((ISupportInitialize)noTagsText).BeginInit();
                header.Children.Add(noTagsText);
                noTagsText.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                noTagsText.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                noTagsText.Bind(Visual.IsVisibleProperty, OwnerBinding("Tags.Count", NumberConverters.IsZero));
                BindResource(noTagsText, TextBlock.FontSizeProperty, "SmallFontSize");
                BindResource(noTagsText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                // The translation is looked up by key, and the result goes through SetMarkupValue
                // because the extension may return a binding.
                SetMarkupValue(noTagsText, TextBlock.TextProperty,
                    new TranslateExtension(LanguageManager.Keys.RecipeItemButton_NoTagsText).ProvideValue(serviceProvider));
                ((ISupportInitialize)noTagsText).EndInit();
                ((ISupportInitialize)header).EndInit();

                // Footer: note and author
                var footer = new Grid();
                ((ISupportInitialize)footer).BeginInit();
                root.Children.Add(footer);
                footer.SetValue(Grid.RowProperty, 1, BindingPriority.Template);
                footer.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                // The note takes the remaining width and the author takes only what it needs, up
                // to its 160 px cap.
                footer.ColumnDefinitions = new ColumnDefinitions("*,Auto");
                footer.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);

                var noteText = new TextBlock();
                ((ISupportInitialize)noteText).BeginInit();
                footer.Children.Add(noteText);
                noteText.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                noteText.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // The note and noNoteText share column 0 with opposite converters. For example, a
                // Note of "" or null shows noNoteText, while "abc" shows the note.
                noteText.Bind(Visual.IsVisibleProperty, OwnerBinding("Note", global::Avalonia.Data.Converters.StringConverters.IsNotNullOrEmpty));
                BindResource(noteText, TextBlock.FontSizeProperty, "SmallFontSize");
                BindResource(noteText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                noteText.Bind(TextBlock.TextProperty, OwnerBinding("Note"));
                noteText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
                ((ISupportInitialize)noteText).EndInit();

                var noNoteText = new TextBlock();
                ((ISupportInitialize)noNoteText).BeginInit();
                footer.Children.Add(noNoteText);
                noNoteText.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                noNoteText.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                noNoteText.Bind(Visual.IsVisibleProperty, OwnerBinding("Note", global::Avalonia.Data.Converters.StringConverters.IsNullOrEmpty));
                BindResource(noNoteText, TextBlock.FontSizeProperty, "SmallFontSize");
                BindResource(noNoteText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                SetMarkupValue(noNoteText, TextBlock.TextProperty,
                    new TranslateExtension(LanguageManager.Keys.RecipeItemButton_NoNoteText).ProvideValue(serviceProvider));
                ((ISupportInitialize)noNoteText).EndInit();

                var authorText = new TextBlock();
                ((ISupportInitialize)authorText).BeginInit();
                footer.Children.Add(authorText);
                authorText.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                // The 160 px cap makes long author names trim with an ellipsis instead of pushing
                // into the note column.
                authorText.SetValue(Layoutable.MaxWidthProperty, 160d, BindingPriority.Template);
                authorText.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                BindResource(authorText, TextBlock.FontSizeProperty, "SmallFontSize");
                BindResource(authorText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                BindResource(authorText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                // StringFormat prefixes the author, so an Author of "abc" displays as "@abc".
                authorText.Bind(TextBlock.TextProperty, new Binding("Author") { StringFormat = "@{0}" });
                authorText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
                ((ISupportInitialize)authorText).EndInit();
                ((ISupportInitialize)footer).EndInit();

                ((ISupportInitialize)root).EndInit();
                // The card is returned as object, so the caller is responsible for casting it to a
                // control.
                return root;
            }

            /// <summary>
            /// Prefixes the path with "DataContext." and resolves it from the nearest
            /// RecipeItemButton ancestor, so "Tags.Count" reads that button's
            /// DataContext.Tags.Count. The path resolves only when the element sits inside a
            /// RecipeItemButton. A null converter passes the value through unchanged.
            /// </summary>
            private static Binding OwnerBinding(string path, IValueConverter converter = null)
            {
                return new Binding("DataContext." + path)
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                    {
                        AncestorType = typeof(RecipeItemButton)
                    },
                    Converter = converter
                };
            }

            /// <summary>
            /// GetResourceObservable emits the resource value for the key and emits again when that
            /// resource changes, so themed values update without rebuilding the card. Template
            /// priority lets local values override them.
            /// </summary>
            private static void BindResource(StyledElement target, AvaloniaProperty property, string key)
            {
                target.Bind(property, target.GetResourceObservable(key), BindingPriority.Template);
            }

            /// <summary>
            /// Markup extensions may return either a BindingBase or a ready value. A binding is
            /// applied with Bind at its default priority, and any other value is set once at
            /// Template priority.
            /// </summary>
            private static void SetMarkupValue(AvaloniaObject target, AvaloniaProperty property, object value)
            {
                if (value is BindingBase binding)
                    target.Bind(property, binding);
                else
                    target.SetValue(property, value, BindingPriority.Template);
            }
        }
    }
}
#pragma warning restore 105
