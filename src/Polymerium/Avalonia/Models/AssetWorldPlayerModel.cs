using System.Collections.Generic;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A player who has been in a world (its playerdata/&lt;uuid&gt;.dat), named by the account of that
/// UUID where there is one, with the statistics of its stats/&lt;uuid&gt;.json.
/// </summary>
public record AssetWorldPlayerModel(string Uuid, string Name, IReadOnlyList<AssetWorldPlayerStatEntryModel> Statistics);
