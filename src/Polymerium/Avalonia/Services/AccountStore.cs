/*
 * Keeps offline player accounts in memory, loading accounts.json once at construction and
 * rewriting the whole list after each Add, SetDefault or Remove. Default is the first account
 * flagged IsDefault, so one flagged account is all the code expects.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// The accounts, kept in accounts.json in the data folder and written on every change.
/// </summary>
public partial class AccountStore
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    private readonly string _path = Path.Combine(Program.DataFolder, "accounts.json");

    public AccountStore()
    {
        // A file holding JSON null deserializes to null and yields an empty list, the same as a
        // missing file.
        if (File.Exists(_path))
            foreach (var account in JsonSerializer.Deserialize<AccountModel[]>(File.ReadAllText(_path)) ?? [])
                Accounts.Add(account);
    }

    public ObservableCollection<AccountModel> Accounts { get; } = [];

    public AccountModel? Default => Accounts.FirstOrDefault(x => x.IsDefault);

    /// <summary>Adds an offline account; the first one becomes the default.</summary>
    public AccountModel Add(string userName)
    {
        if (!IsValidName(userName)) throw new ArgumentException("Not a valid player name", nameof(userName));
        var account = new AccountModel
        {
            UserName = userName,
            Uuid = ComputeOfflineUuid(userName),
            EnrolledAt = DateTimeOffset.Now,
            IsDefault = Accounts.Count == 0
        };
        Accounts.Add(account);
        Save();
        return account;
    }

    public void SetDefault(AccountModel account)
    {
        // Every account that is not equal to the given one loses the flag, so passing an account
        // not in the list leaves no default.
        foreach (var item in Accounts) item.IsDefault = item == account;
        Save();
    }

    public void Remove(AccountModel account)
    {
        Accounts.Remove(account);
        Save();
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
        File.WriteAllText(_path, JsonSerializer.Serialize(Accounts, Options));
    }

    /// <summary>3 to 16 letters, digits or underscores.</summary>
    public static bool IsValidName(string? userName) => userName != null && NamePattern().IsMatch(userName);

    /// <summary>
    /// The name-based (version 3) UUID of "OfflinePlayer:" and the name, as offline accounts compute it.
    /// </summary>
    public static string ComputeOfflineUuid(string userName)
    {
        var hash = MD5.HashData(Encoding.UTF8.GetBytes("OfflinePlayer:" + userName));
        // Keeps the low nibble and sets the high one to 3, marking the UUID as version 3
        // (name-based MD5).
        hash[6] = (byte)((hash[6] & 0x0F) | 0x30);
        // Sets the top two bits to 10, the RFC 4122 variant.
        hash[8] = (byte)((hash[8] & 0x3F) | 0x80);
        // bigEndian true reads the bytes in their hash order, so the text matches the standard
        // UUID layout.
        return new Guid(hash, true).ToString();
    }

    /// <summary>
    /// The anchors force the whole name to match, and only ASCII letters count.
    /// </summary>
    [GeneratedRegex("^[A-Za-z0-9_]{3,16}$")]
    private static partial Regex NamePattern();
}
