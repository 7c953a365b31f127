/*
 * Reads a Lingua observable's current string without subscribing.
 */
using Irihi.Lingua;
using System;
namespace Polymerium.Avalonia;
public static class LinguaExtensions
{
	public static string Current(this IObservable<string> observable)
	{
		// A null or non-Lingua observable, or a null value, yields an empty string.
		return (observable as LinguaObservable<string>)?.CurrentValue ?? string.Empty;
	}
}
