using System;

namespace Polymerium.Avalonia.Services;

/// <summary>A remote service could not be reached, refused the request or answered with something unreadable.</summary>
public class RepositoryException(string message, Exception? innerException = null) : Exception(message, innerException);
