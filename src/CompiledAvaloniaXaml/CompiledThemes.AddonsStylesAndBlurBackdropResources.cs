/*
 * Builds two pieces of theme content for the UI: a Styles collection whose type-matched styles set
 * fonts, a cut/copy/paste context menu for text boxes, and translated button and switch labels,
 * and a ResourceDictionary holding a per-theme tint color plus one deferred entry keyed by a
 * control type. Each Populate method fills a root object supplied by the caller, and the matching
 * Build method creates a fresh root and hands it to Populate. Both run every object through a
 * context that keeps a parent stack. Each object is pushed before its values and markup extensions
 * are resolved and popped afterwards. This way every extension sees the correct chain of
 * ancestors, and the stack ends up empty again.
 */
namespace CompiledAvaloniaXaml {
    
    
    public partial class CompiledThemes {
        
        /// <summary>
        /// Fills the given Styles with seven styles in a fixed order: Window, TextBox, CodeViewer,
        /// DiffView, HighlightBlock, Dialog and ToggleSwitch. It adds to the collection rather than
        /// replacing its contents, so any styles already in rootInstance stay in front of these.
        /// </summary>
        public static void PopulateAddonsStyles(global::System.IServiceProvider serviceProvider, global::Avalonia.Styling.Styles rootInstance) {
            // The context wraps the caller's service provider and the namespace info object. It
            // also records the document location, so markup extensions can ask it for their
            // surroundings.
            XamlIlContext.Context<global::Avalonia.Styling.Styles> context = new XamlIlContext.Context<global::Avalonia.Styling.Styles>(serviceProvider, new object[] {
                        global::CompiledAvaloniaXaml.CompiledThemes.AddonsNamespaceInfo.Singleton}, "avares://Polymerium/Themes/Addons.axaml");
            // Both root slots point at the caller's instance, so anything that asks the context
            // for the root gets the object being filled and not a new one.
            context.RootObject = rootInstance;
            context.IntermediateRoot = rootInstance;
            global::Avalonia.Styling.Styles styles = rootInstance;
            // This push stays on the stack until the final PopParent after the last style. Every
            // push below is matched by a pop, so the root is the only entry left at that point.
            context.PushParent(styles);

            global::Avalonia.Styling.Style windowStyle = new global::Avalonia.Styling.Style();
            context.PushParent(windowStyle);
            // Is with a null previous selector matches Window and any type derived from it. The
            // other styles use OfType, which matches only the exact type.
            windowStyle.Selector = global::Avalonia.Styling.Selectors.Is(((global::Avalonia.Styling.Selector)(null)), typeof(global::Avalonia.Controls.Window));
            global::Avalonia.Styling.Setter windowFontSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(windowFontSetter);
            // The font is set through the inherited text font property, so child controls of the
            // window pick it up unless they set their own.
            windowFontSetter.Property = global::Avalonia.Controls.Documents.TextElement.FontFamilyProperty;
            // A dynamic resource lookup is resolved against the resource tree when the style
            // applies, and it is re-applied when the MainFontFamily resource changes.
            global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension mainFontResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("MainFontFamily");
            // The target is set to the setter's Value marker so the extension returns a binding
            // suited to a setter. The target is reset to null right after each ProvideValue, so no
            // later extension sees a stale target; the same pattern repeats throughout.
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            global::Avalonia.Data.BindingBase mainFont = mainFontResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            windowFontSetter.Value = mainFont;
            // Pops run in reverse order of pushes: first the setter, then the style. Each object
            // is added to its owner only after it is fully built.
            context.PopParent();
            windowStyle.Add(windowFontSetter);
            context.PopParent();
            styles.Add(windowStyle);

            global::Avalonia.Styling.Style textBoxStyle = new global::Avalonia.Styling.Style();
            context.PushParent(textBoxStyle);
            // OfType matches the exact TextBox type only, so classes derived from TextBox do not
            // receive this context menu.
            textBoxStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Avalonia.Controls.TextBox));
            global::Avalonia.Styling.Setter contextFlyoutSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(contextFlyoutSetter);
            contextFlyoutSetter.Property = global::Avalonia.Controls.Control.ContextFlyoutProperty;
            // This one MenuFlyout becomes the setter's value, so every matched TextBox is given
            // the same flyout instance. Its items therefore find their TextBox through ancestor
            // bindings rather than holding a reference to one.
            global::Avalonia.Controls.MenuFlyout menuFlyout = new global::Avalonia.Controls.MenuFlyout();
            context.PushParent(menuFlyout);

            // Each menu item is added to the flyout before its properties are set, inside a
            // BeginInit and EndInit pair, so its initialization completes only after bindings,
            // header, icon and gesture are all in place.
            global::Avalonia.Controls.MenuItem cutItem = new global::Avalonia.Controls.MenuItem();
            ((global::System.ComponentModel.ISupportInitialize)(cutItem)).BeginInit();
            menuFlyout.Items.Add(cutItem);
            context.PushParent(cutItem);
            // The path starts at the nearest TextBox ancestor (level 0 picks the first match) and
            // reads CanCut through an Avalonia property accessor. IsEnabled therefore follows that
            // value and updates when it changes.
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension canCutExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Property(((global::Avalonia.Data.Core.IPropertyInfo)(global::Avalonia.Controls.TextBox.CanCutProperty)), new global::System.Func<global::System.WeakReference<object>, global::Avalonia.Data.Core.IPropertyInfo, global::Avalonia.Data.Core.Plugins.IPropertyAccessor>(global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)).Build());
            context.ProvideTargetProperty = global::Avalonia.Input.InputElement.IsEnabledProperty;
            global::Avalonia.Data.CompiledBinding canCutBinding = canCutExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(cutItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Input.InputElement.IsEnabledProperty)), ((global::Avalonia.Data.BindingBase)(canCutBinding)));
            // The command path wraps the TextBoxCut trampoline under the name Cut. No can-execute
            // delegate and no dependency names are given, so enabling the item is left to the
            // IsEnabled binding above.
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension cutCommandExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Command("Cut", new global::System.Action<object, object>(XamlIlTrampolines.TextBoxCut), ((global::System.Func<object, object, bool>)(null)), ((string[])(null))).Build());
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.CommandProperty;
            global::Avalonia.Data.CompiledBinding cutCommandBinding = cutCommandExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(cutItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Controls.MenuItem.CommandProperty)), ((global::Avalonia.Data.BindingBase)(cutCommandBinding)));
            // The header comes from a translation extension with the shared Cut key. Its result is
            // typed object, so it is applied through a helper setter instead of a direct Header
            // assignment.
            global::Irihi.Lingua.Extensions.TranslateExtension cutHeaderExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Shared_Cut);
            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.HeaderedSelectingItemsControl.HeaderProperty;
            object cutHeader = cutHeaderExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            XamlDynamicSetters.SetMenuItemHeaderDynamic(cutItem, cutHeader);
            // The icon extension is pushed as a parent while its font size is resolved, so the
            // static lookup for MediumFontSize searches upward from the extension through the
            // item, the flyout, the setter, the style and the root.
            global::FluentIcons.Avalonia.Markup.SymbolIconExtension cutIconExtension = new global::FluentIcons.Avalonia.Markup.SymbolIconExtension();
            context.PushParent(cutIconExtension);
            cutIconExtension.Symbol = global::FluentIcons.Common.Symbol.Cut;
            global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension cutIconSizeExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("MediumFontSize");
            context.ProvideTargetProperty = XamlIlHelpers.SymbolIconFontSize();
            // A static resource is read once, here, and not tracked afterwards. The cast to a
            // nullable double gives null for a null resource and throws if the resource is a boxed
            // value of another type, such as an int.
            object cutIconSize = cutIconSizeExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            cutIconExtension.FontSize = ((global::System.Nullable<double>)(cutIconSize));
            // The extension is popped before its ProvideValue call, so it builds the SymbolIcon
            // with the menu item as the current parent and IconProperty as the target.
            context.PopParent();
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.IconProperty;
            global::FluentIcons.Avalonia.SymbolIcon cutIcon = cutIconExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            cutItem.Icon = cutIcon;
            // The displayed shortcut reuses TextBox's static Cut gesture rather than a literal key
            // combination.
            cutItem.InputGesture = global::Avalonia.Controls.TextBox.CutGesture;
            // The item is popped before EndInit, which closes the BeginInit opened when it was
            // created.
            context.PopParent();
            ((global::System.ComponentModel.ISupportInitialize)(cutItem)).EndInit();

            // The copy item repeats the cut item's steps with CanCopy, the Copy command and
            // trampoline, the shared Copy text key, the Copy symbol and the Copy gesture.
            global::Avalonia.Controls.MenuItem copyItem = new global::Avalonia.Controls.MenuItem();
            ((global::System.ComponentModel.ISupportInitialize)(copyItem)).BeginInit();
            menuFlyout.Items.Add(copyItem);
            context.PushParent(copyItem);
            // As with Cut, this IsEnabled binding is the only thing that disables the item,
            // because the Copy command gets no can-execute delegate.
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension canCopyExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Property(((global::Avalonia.Data.Core.IPropertyInfo)(global::Avalonia.Controls.TextBox.CanCopyProperty)), new global::System.Func<global::System.WeakReference<object>, global::Avalonia.Data.Core.IPropertyInfo, global::Avalonia.Data.Core.Plugins.IPropertyAccessor>(global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)).Build());
            context.ProvideTargetProperty = global::Avalonia.Input.InputElement.IsEnabledProperty;
            global::Avalonia.Data.CompiledBinding canCopyBinding = canCopyExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(copyItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Input.InputElement.IsEnabledProperty)), ((global::Avalonia.Data.BindingBase)(canCopyBinding)));
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension copyCommandExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Command("Copy", new global::System.Action<object, object>(XamlIlTrampolines.TextBoxCopy), ((global::System.Func<object, object, bool>)(null)), ((string[])(null))).Build());
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.CommandProperty;
            global::Avalonia.Data.CompiledBinding copyCommandBinding = copyCommandExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(copyItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Controls.MenuItem.CommandProperty)), ((global::Avalonia.Data.BindingBase)(copyCommandBinding)));
            global::Irihi.Lingua.Extensions.TranslateExtension copyHeaderExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Shared_Copy);
            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.HeaderedSelectingItemsControl.HeaderProperty;
            object copyHeader = copyHeaderExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            XamlDynamicSetters.SetMenuItemHeaderDynamic(copyItem, copyHeader);
            global::FluentIcons.Avalonia.Markup.SymbolIconExtension copyIconExtension = new global::FluentIcons.Avalonia.Markup.SymbolIconExtension();
            context.PushParent(copyIconExtension);
            copyIconExtension.Symbol = global::FluentIcons.Common.Symbol.Copy;
            global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension copyIconSizeExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("MediumFontSize");
            context.ProvideTargetProperty = XamlIlHelpers.SymbolIconFontSize();
            object copyIconSize = copyIconSizeExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            copyIconExtension.FontSize = ((global::System.Nullable<double>)(copyIconSize));
            context.PopParent();
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.IconProperty;
            global::FluentIcons.Avalonia.SymbolIcon copyIcon = copyIconExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            copyItem.Icon = copyIcon;
            copyItem.InputGesture = global::Avalonia.Controls.TextBox.CopyGesture;
            context.PopParent();
            ((global::System.ComponentModel.ISupportInitialize)(copyItem)).EndInit();

            // The paste item follows the same steps with CanPaste, the Paste command and
            // trampoline, the shared Paste text key and the Paste gesture. Its icon uses the
            // ClipboardPaste symbol.
            global::Avalonia.Controls.MenuItem pasteItem = new global::Avalonia.Controls.MenuItem();
            ((global::System.ComponentModel.ISupportInitialize)(pasteItem)).BeginInit();
            menuFlyout.Items.Add(pasteItem);
            context.PushParent(pasteItem);
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension canPasteExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Property(((global::Avalonia.Data.Core.IPropertyInfo)(global::Avalonia.Controls.TextBox.CanPasteProperty)), new global::System.Func<global::System.WeakReference<object>, global::Avalonia.Data.Core.IPropertyInfo, global::Avalonia.Data.Core.Plugins.IPropertyAccessor>(global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings.PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)).Build());
            context.ProvideTargetProperty = global::Avalonia.Input.InputElement.IsEnabledProperty;
            global::Avalonia.Data.CompiledBinding canPasteBinding = canPasteExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(pasteItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Input.InputElement.IsEnabledProperty)), ((global::Avalonia.Data.BindingBase)(canPasteBinding)));
            global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension pasteCommandExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindingExtension(new global::Avalonia.Data.CompiledBindingPathBuilder().Ancestor(typeof(global::Avalonia.Controls.TextBox), 0).Command("Paste", new global::System.Action<object, object>(XamlIlTrampolines.TextBoxPaste), ((global::System.Func<object, object, bool>)(null)), ((string[])(null))).Build());
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.CommandProperty;
            global::Avalonia.Data.CompiledBinding pasteCommandBinding = pasteCommandExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((global::Avalonia.AvaloniaObject)(pasteItem)).Bind(((global::Avalonia.AvaloniaProperty)(global::Avalonia.Controls.MenuItem.CommandProperty)), ((global::Avalonia.Data.BindingBase)(pasteCommandBinding)));
            global::Irihi.Lingua.Extensions.TranslateExtension pasteHeaderExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Shared_Paste);
            context.ProvideTargetProperty = global::Avalonia.Controls.Primitives.HeaderedSelectingItemsControl.HeaderProperty;
            object pasteHeader = pasteHeaderExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            XamlDynamicSetters.SetMenuItemHeaderDynamic(pasteItem, pasteHeader);
            global::FluentIcons.Avalonia.Markup.SymbolIconExtension pasteIconExtension = new global::FluentIcons.Avalonia.Markup.SymbolIconExtension();
            context.PushParent(pasteIconExtension);
            pasteIconExtension.Symbol = global::FluentIcons.Common.Symbol.ClipboardPaste;
            global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension pasteIconSizeExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("MediumFontSize");
            context.ProvideTargetProperty = XamlIlHelpers.SymbolIconFontSize();
            object pasteIconSize = pasteIconSizeExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            pasteIconExtension.FontSize = ((global::System.Nullable<double>)(pasteIconSize));
            context.PopParent();
            context.ProvideTargetProperty = global::Avalonia.Controls.MenuItem.IconProperty;
            global::FluentIcons.Avalonia.SymbolIcon pasteIcon = pasteIconExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            pasteItem.Icon = pasteIcon;
            pasteItem.InputGesture = global::Avalonia.Controls.TextBox.PasteGesture;
            context.PopParent();
            ((global::System.ComponentModel.ISupportInitialize)(pasteItem)).EndInit();

            // The flyout is popped and assigned as the setter value only after all three items are
            // complete. Then the setter and the style are popped and added in turn.
            context.PopParent();
            contextFlyoutSetter.Value = menuFlyout;
            context.PopParent();
            textBoxStyle.Add(contextFlyoutSetter);
            context.PopParent();
            styles.Add(textBoxStyle);

            global::Avalonia.Styling.Style codeViewerStyle = new global::Avalonia.Styling.Style();
            context.PushParent(codeViewerStyle);
            // CodeViewer, DiffView and HighlightBlock each get a style of their own with the same
            // single setter. OfType does not cover derived types, so each exact type needs its own
            // style.
            codeViewerStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Huskui.Avalonia.Code.Controls.CodeViewer));
            global::Avalonia.Styling.Setter codeViewerFontSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(codeViewerFontSetter);
            // These code controls use the templated-control font property, unlike the Window
            // style, and take the CodeFontFamily dynamic resource instead of MainFontFamily.
            codeViewerFontSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontFamilyProperty;
            global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension codeViewerFontResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("CodeFontFamily");
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            global::Avalonia.Data.BindingBase codeViewerFont = codeViewerFontResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            codeViewerFontSetter.Value = codeViewerFont;
            context.PopParent();
            codeViewerStyle.Add(codeViewerFontSetter);
            context.PopParent();
            styles.Add(codeViewerStyle);

            global::Avalonia.Styling.Style diffViewStyle = new global::Avalonia.Styling.Style();
            context.PushParent(diffViewStyle);
            // This style does the same for DiffView, also resolving CodeFontFamily dynamically so
            // a change to that resource reaches open diff views.
            diffViewStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Huskui.Avalonia.Code.Controls.DiffView));
            global::Avalonia.Styling.Setter diffViewFontSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(diffViewFontSetter);
            diffViewFontSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontFamilyProperty;
            global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension diffViewFontResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("CodeFontFamily");
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            global::Avalonia.Data.BindingBase diffViewFont = diffViewFontResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            diffViewFontSetter.Value = diffViewFont;
            context.PopParent();
            diffViewStyle.Add(diffViewFontSetter);
            context.PopParent();
            styles.Add(diffViewStyle);

            global::Avalonia.Styling.Style highlightBlockStyle = new global::Avalonia.Styling.Style();
            context.PushParent(highlightBlockStyle);
            // This style does the same for HighlightBlock, with the same dynamic CodeFontFamily
            // lookup.
            highlightBlockStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Huskui.Avalonia.Controls.HighlightBlock));
            global::Avalonia.Styling.Setter highlightBlockFontSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(highlightBlockFontSetter);
            highlightBlockFontSetter.Property = global::Avalonia.Controls.Primitives.TemplatedControl.FontFamilyProperty;
            global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension highlightBlockFontResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("CodeFontFamily");
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            global::Avalonia.Data.BindingBase highlightBlockFont = highlightBlockFontResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            highlightBlockFontSetter.Value = highlightBlockFont;
            context.PopParent();
            highlightBlockStyle.Add(highlightBlockFontSetter);
            context.PopParent();
            styles.Add(highlightBlockStyle);

            global::Avalonia.Styling.Style dialogStyle = new global::Avalonia.Styling.Style();
            context.PushParent(dialogStyle);
            // Style setters rank below local values, so a Dialog that sets its own PrimaryText or
            // SecondaryText keeps it. These translated confirm and cancel texts only fill in when
            // none is given.
            dialogStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Huskui.Avalonia.Controls.Dialog));
            global::Avalonia.Styling.Setter primaryTextSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(primaryTextSetter);
            primaryTextSetter.Property = global::Huskui.Avalonia.Controls.Dialog.PrimaryTextProperty;
            // The translation result is stored as the setter value as returned, typed object, so
            // whatever the extension provides is what the style applies to PrimaryText.
            global::Irihi.Lingua.Extensions.TranslateExtension primaryTextExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Dialog_ConfirmButtonText);
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            object primaryText = primaryTextExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            primaryTextSetter.Value = primaryText;
            context.PopParent();
            dialogStyle.Add(primaryTextSetter);
            // The second setter is built the same way and added to the same Dialog style after the
            // first, using the cancel text key for SecondaryText.
            global::Avalonia.Styling.Setter secondaryTextSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(secondaryTextSetter);
            secondaryTextSetter.Property = global::Huskui.Avalonia.Controls.Dialog.SecondaryTextProperty;
            global::Irihi.Lingua.Extensions.TranslateExtension secondaryTextExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Dialog_CancelButtonText);
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            object secondaryText = secondaryTextExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            secondaryTextSetter.Value = secondaryText;
            context.PopParent();
            dialogStyle.Add(secondaryTextSetter);
            context.PopParent();
            styles.Add(dialogStyle);

            global::Avalonia.Styling.Style toggleSwitchStyle = new global::Avalonia.Styling.Style();
            context.PushParent(toggleSwitchStyle);
            // ToggleSwitch gets translated Off and On labels in the same way, and again only where
            // a switch leaves its content unset.
            toggleSwitchStyle.Selector = global::Avalonia.Styling.Selectors.OfType(((global::Avalonia.Styling.Selector)(null)), typeof(global::Avalonia.Controls.ToggleSwitch));
            global::Avalonia.Styling.Setter offContentSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(offContentSetter);
            offContentSetter.Property = global::Avalonia.Controls.ToggleSwitch.OffContentProperty;
            global::Irihi.Lingua.Extensions.TranslateExtension offContentExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Enum_Off);
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            object offContent = offContentExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            offContentSetter.Value = offContent;
            context.PopParent();
            toggleSwitchStyle.Add(offContentSetter);
            global::Avalonia.Styling.Setter onContentSetter = new global::Avalonia.Styling.Setter();
            context.PushParent(onContentSetter);
            onContentSetter.Property = global::Avalonia.Controls.ToggleSwitch.OnContentProperty;
            global::Irihi.Lingua.Extensions.TranslateExtension onContentExtension = new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.Enum_On);
            context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
            object onContent = onContentExtension.ProvideValue(context);
            context.ProvideTargetProperty = null;
            onContentSetter.Value = onContent;
            context.PopParent();
            toggleSwitchStyle.Add(onContentSetter);
            context.PopParent();
            styles.Add(toggleSwitchStyle);

            // Popping the root empties the stack. A name scope is attached only when the root is a
            // StyledElement, and Complete is called in either case, after all content is built.
            context.PopParent();
            if ((((object)(rootInstance)) is global::Avalonia.StyledElement styledElement)) {
                global::Avalonia.Controls.NameScope.SetNameScope(styledElement, context.AvaloniaNameScope);
            }
            context.AvaloniaNameScope.Complete();
        }
        
        /// <summary>
        /// Creates an empty Styles collection and fills it. Any exception from resource lookups or
        /// casts during Populate reaches the caller, and no partly filled collection is returned.
        /// </summary>
        public static global::Avalonia.Styling.Styles BuildAddonsStyles(global::System.IServiceProvider serviceProvider) {
            global::Avalonia.Styling.Styles rootInstance = new global::Avalonia.Styling.Styles();
            PopulateAddonsStyles(serviceProvider, rootInstance);
            return rootInstance;
        }
        
        /// <summary>
        /// Marked unsafe because the deferred entry below passes a static method as a function
        /// pointer.
        /// </summary>
        public static unsafe void PopulateBlurBackdropResources(global::System.IServiceProvider serviceProvider, global::Avalonia.Controls.ResourceDictionary rootInstance) {
            // This context carries the controls namespace info instead of the addons one and
            // records this dictionary's document location.
            XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary> context = new XamlIlContext.Context<global::Avalonia.Controls.ResourceDictionary>(serviceProvider, new object[] {
                        global::CompiledAvaloniaXaml.CompiledThemes.ControlsNamespaceInfo.Singleton}, "avares://Polymerium/Controls/BlurBackdrop.axaml");
            context.RootObject = rootInstance;
            context.IntermediateRoot = rootInstance;
            global::Avalonia.Controls.ResourceDictionary resources = rootInstance;
            context.PushParent(resources);
            // ThemeDictionaries is keyed by ThemeVariant. When resources are looked up, the
            // dictionary whose key matches the active variant supplies BlurBackdropTintColor.
            global::System.Collections.Generic.IDictionary<global::Avalonia.Styling.ThemeVariant, global::Avalonia.Controls.IThemeVariantProvider> lightThemeDictionaries = resources.ThemeDictionaries;
            global::Avalonia.Styling.ThemeVariant lightKey = global::Avalonia.Styling.ThemeVariant.Light;
            // The inner dictionary's own Key is set to the same variant as its slot in
            // ThemeDictionaries, so the two stay in step.
            global::Avalonia.Controls.ResourceDictionary lightResources = new global::Avalonia.Controls.ResourceDictionary();
            ((global::Avalonia.Controls.IThemeVariantProvider)(lightResources)).Key = global::Avalonia.Styling.ThemeVariant.Light;
            ((global::System.Collections.Generic.IDictionary<object, object>)(lightResources)).Add("BlurBackdropTintColor", global::Avalonia.Media.Color.FromUInt32(3019898879u));
            // Add is used, not the indexer, so populating a dictionary that already has a Light
            // entry fails on the duplicate key instead of replacing it.
            lightThemeDictionaries.Add(lightKey, lightResources);
            // The same ThemeDictionaries property is read again for the dark variant. Its entry
            // has the same resource name and a different packed color value.
            global::System.Collections.Generic.IDictionary<global::Avalonia.Styling.ThemeVariant, global::Avalonia.Controls.IThemeVariantProvider> darkThemeDictionaries = resources.ThemeDictionaries;
            global::Avalonia.Styling.ThemeVariant darkKey = global::Avalonia.Styling.ThemeVariant.Dark;
            global::Avalonia.Controls.ResourceDictionary darkResources = new global::Avalonia.Controls.ResourceDictionary();
            ((global::Avalonia.Controls.IThemeVariantProvider)(darkResources)).Key = global::Avalonia.Styling.ThemeVariant.Dark;
            ((global::System.Collections.Generic.IDictionary<object, object>)(darkResources)).Add("BlurBackdropTintColor", global::Avalonia.Media.Color.FromUInt32(3005095454u));
            // As with Light, a second Populate on the same root fails here on the duplicate Dark
            // key.
            darkThemeDictionaries.Add(darkKey, darkResources);
            // The entry keyed by the BlurBackdrop type is not built now. AddDeferred stores a
            // factory that holds the context and calls the static Build_1 through a function
            // pointer, so that entry is created only when it is first looked up.
            resources.AddDeferred(typeof(global::Polymerium.Avalonia.Controls.BlurBackdrop), global::Avalonia.Markup.Xaml.XamlIl.Runtime.XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>(((nint)((delegate*<global::System.IServiceProvider, object>)(&XamlClosure_10.Build_1))), context));
            // Same closing sequence as the styles method: pop the root, attach a name scope only
            // when the root is a StyledElement, then mark the scope complete.
            context.PopParent();
            if ((((object)(rootInstance)) is global::Avalonia.StyledElement styledElement)) {
                global::Avalonia.Controls.NameScope.SetNameScope(styledElement, context.AvaloniaNameScope);
            }
            context.AvaloniaNameScope.Complete();
        }
        
        /// <summary>
        /// Creates an empty ResourceDictionary, fills it with both theme dictionaries and the
        /// deferred entry, and returns it. Each call builds an independent dictionary, so the
        /// duplicate-key case above cannot arise here.
        /// </summary>
        public static global::Avalonia.Controls.ResourceDictionary BuildBlurBackdropResources(global::System.IServiceProvider serviceProvider) {
            global::Avalonia.Controls.ResourceDictionary rootInstance = new global::Avalonia.Controls.ResourceDictionary();
            PopulateBlurBackdropResources(serviceProvider, rootInstance);
            return rootInstance;
        }
    }
}
