using System;

namespace Selmetra.Fentetra.CommonInterfaces.Exceptions;

/// <summary>
/// Application error carrying an optional message parameter and a flag for whether the user should
/// see it.
/// </summary>
[Serializable]
public class AppException : Exception
{
    /// <summary>
    /// Set once in the constructor; defaults to false, so errors are hidden from the user unless a
    /// caller asks otherwise.
    /// </summary>
    private readonly bool displayToUser;

    /// <summary>
    ///     Constructs an instance of the exception class.
    /// </summary>
    public AppException()
    {
        // The parameterless form never shows the error to the user and leaves Parameter null.
        this.displayToUser = false;
    }

    /// <summary>
    ///     Constructs an instance of the exception class with a specified message that describes
    ///     the error and indicates whether to display to user.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="display">A Boolean which indicates whether to display to user.</param>
    public AppException(string message, bool display = false) : base(message)
    {
        // Parameter stays null with this constructor.
        this.displayToUser = display;
    }

    /// <summary>
    ///     Constructs an instance of the exception class with a specified message that describes
    ///     the error, a specified message parameter and indicates whether to display to user.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="parameter">A message parameter which is displayed within the error message.</param>
    /// <param name="display">A Boolean which indicates whether to display to user.</param>
    public AppException(string message, string parameter, bool display = false) : base(message)
    {
        this.displayToUser = display;
        // Parameter is kept apart from the message so it can be inserted when the message is
        // displayed.
        this.Parameter = parameter;
    }

    /// <summary>
    ///     Constructs an instance of the exception class with a specified error message
    ///     and a reference to the inner exception that is the cause of this exception
    ///     and indicates whether to diplay to user.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    /// <param name="display">A Boolean which indicates whether to display to user.</param>
    public AppException(string message, Exception inner, bool display = false) : base(message, inner)
    {
        // Parameter stays null with this constructor.
        this.displayToUser = display;
    }

    /// <summary>
    ///     Constructs an instance of the exception class with a specified error message,
    ///     a reference to the inner exception that is the cause of this exception
    ///     and indicates whether to diplay to user.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="parameter">A message parameter which is displayed within the error message.</param>
    /// <param name="inner">The exception that is the cause of the current exception.</param>
    /// <param name="display">A Boolean which indicates whether to display to user.</param>
    public AppException(string message, string parameter, Exception inner, bool display = false) : base(message, inner)
    {
        this.displayToUser = display;
        // Parameter is stored in addition to the message and inner exception.
        this.Parameter = parameter;
    }

    /// <summary>
    ///     Indicates whether to display the exception to user.
    /// </summary>
    public bool DisplayToUser
    {
        get { return this.displayToUser; }
    }

    /// <summary>
    /// Null unless a constructor taking a parameter was used.
    /// </summary>
    public string Parameter { get; }
}

/// <summary>
/// Error with no message or data of its own; its type alone tells the catcher what happened.
/// </summary>
public class FatalException : Exception
{
}
