using Irihi.Lingua;
using Polymerium.Avalonia.Properties;

namespace Polymerium.Avalonia;

[LinguaManager($"./Properties/{nameof(Resources)}.resx")]
public partial class LanguageManager : ILinguaManager;
