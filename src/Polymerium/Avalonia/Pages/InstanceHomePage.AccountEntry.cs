/*
 * Builds, in code rather than markup, a small account card: a rounded 28-pixel face image on the
 * left spanning two rows, with the user name above the account type name on the right. The face,
 * name and type are all bound to the DataContext the returned grid inherits, and theme resources
 * supply the sizes, weights and brush. Fallback values give a default face, name and type when a
 * binding cannot resolve.
 */
using System;
using AsyncImageLoader;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Media;
using Polymerium.Avalonia.Assets;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceHomePage : Subpage
{
    /// <summary>
    /// The service provider is only handed to the markup extension's ProvideValue, which resolves
    /// the localized type name.
    /// </summary>
    private static Control BuildAccountEntry(IServiceProvider serviceProvider)
    {
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*"),
            ColumnSpacing = 8d,
            RowDefinitions = new RowDefinitions("Auto,Auto")
        };

        var face = new Border { Width = 28d, Height = 28d };
        grid.Children.Add(face);
        Grid.SetRow(face, 0);
        // Spanning both rows keeps the face beside the name and the type text together.
        Grid.SetRowSpan(face, 2);
        Grid.SetColumn(face, 0);
        face.Bind(Border.CornerRadiusProperty, face.GetResourceObservable("SmallCornerRadius"));
        var faceBrush = new ImageBrush();
        // The brush is not a control, so the binding goes through the face border's DataContext to
        // reach FaceUrl.
        faceBrush.Bind(ImageBrushLoader.SourceProperty,
                       new Binding("DataContext.FaceUrl")
                       {
                           Source = face,
                           FallbackValue = AssetUriIndex.SteveFaceImage
                       });
        face.Background = faceBrush;

        var userName = new TextBlock();
        grid.Children.Add(userName);
        Grid.SetRow(userName, 0);
        Grid.SetColumn(userName, 1);
        userName.Bind(TextBlock.FontSizeProperty, userName.GetResourceObservable("MediumFontSize"));
        userName.Bind(TextBlock.FontWeightProperty, userName.GetResourceObservable("ControlStrongFontWeight"));
        userName.Bind(TextBlock.TextProperty, new Binding("UserName") { FallbackValue = "Steve" });

        var typeName = new TextBlock();
        grid.Children.Add(typeName);
        Grid.SetRow(typeName, 1);
        Grid.SetColumn(typeName, 1);
        typeName.Bind(TextBlock.FontSizeProperty, typeName.GetResourceObservable("SmallFontSize"));
        typeName.Bind(TextBlock.ForegroundProperty, typeName.GetResourceObservable("ControlSecondaryForegroundBrush"));
        var typeKey = new LocalizedKeyExtension(new Binding("TypeName")) { FallbackValue = "Legacy" };
        // ProvideValue may return either a binding or a plain value, so both cases are handled
        // below.
        var typeValue = typeKey.ProvideValue(serviceProvider);
        if (typeValue is BindingBase typeBinding)
            typeName.Bind(TextBlock.TextProperty, typeBinding);
        else
            typeName.Text = typeValue as string;

        return grid;
    }
}
