/*
 * Checks the static helpers that pass UI requests on to subscribers: messages, file picking and
 * restart. It also checks enum display names, RelayCommand and the exception description lookup.
 * The helper events are static, so each test that subscribes removes its handler in a finally
 * block; a handler left subscribed would answer requests made by other tests. With no subscriber,
 * the helpers return defaults, and the tests assert those too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORRIVEX.Framework.Exceptions;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class HelpersTests
    {
        /// <summary>
        /// The three members cover three cases: a Display attribute with a Name, no attribute, and
        /// a Display attribute that sets Description and Order but no Name.
        /// </summary>
        private enum Size
        {
            [Display(Name = "Extra large")]
            ExtraLarge,
            Small,
            [Display(Description = "Made to order", Order = 9)]
            Custom
        }

        [Fact]
        public void EnumValuesShowTheirDisplayName()
        {
            Assert.Equal("Extra large", new EnumValueViewModel<Size> { Value = Size.ExtraLarge }.DisplayName);
            Assert.Equal("Small", new EnumValueViewModel<Size> { Value = Size.Small }.DisplayName);
            // Custom's attribute has no Name, so the display name falls back to the member name
            // rather than to the Description text.
            Assert.Equal("Custom", new EnumValueViewModel<Size> { Value = Size.Custom }.DisplayName);
        }

        [Fact]
        public void MessagesReachTheSubscriberAndOnlyFrameworkErrorsKeepTheirText()
        {
            // This runs before any handler is subscribed, so a question gets the default answer
            // No.
            Assert.Equal(MessageResult.No, MessageServiceHelper.RegisterMessage(MessageType.Question, "Continue?"));

            var shown = new List<string>();
            MessageRequestedEventHandler handler = (message, type, ex) => { shown.Add(message); return MessageResult.Yes; };
            MessageServiceHelper.MessageRequestedEvent += handler;
            try
            {
                Assert.Equal(MessageResult.Yes, MessageServiceHelper.RegisterMessage(new FrameworkException("The disk is full.")));
                // This exception is not a FrameworkException, so the subscriber receives the
                // localized unexpected-error text instead of "internal detail".
                MessageServiceHelper.RegisterMessage(new InvalidOperationException("internal detail"));
                Assert.Equal(new[] { "The disk is full.", LocalizableStrings.global_errorunexpected }, shown);
            }
            finally
            {
                MessageServiceHelper.MessageRequestedEvent -= handler;
            }
        }

        [Fact]
        public void FilePickerAndRestartReachTheirSubscriber()
        {
            // With no picker subscribed, the request returns null rather than a result.
            Assert.Null(FilePickerServiceHelper.RegisterFilePicker(new FilePickerParameters()));
            // The path is built from the requested type, so the assertion shows the parameters
            // reached the handler: Type Open gives "/data/Open".
            FilePickerRequestEventHandler picker = p => new FilePickerResult { FilePath = "/data/" + p.Type, IsCanceled = false };
            int restarts = 0;
            Action restart = () => restarts++;
            FilePickerServiceHelper.FilePickerRequestEvent += picker;
            ApplicationHelper.ApplicationRestartEvent += restart;
            try
            {
                Assert.Equal("/data/Open", FilePickerServiceHelper.RegisterFilePicker(new FilePickerParameters { Type = FilePickerTypeEnum.Open }).FilePath);
                ApplicationHelper.RestartApplication();
                Assert.Equal(1, restarts);
            }
            finally
            {
                FilePickerServiceHelper.FilePickerRequestEvent -= picker;
                ApplicationHelper.ApplicationRestartEvent -= restart;
            }
        }

        [Fact]
        public void RelayCommandRunsItsActionAndAsksItsPredicate()
        {
            object received = null;
            var command = new RelayCommand(p => received = p, p => p is string);
            command.Execute("file.csv");
            Assert.Equal("file.csv", received);
            Assert.True(command.CanExecute("x"));
            Assert.False(command.CanExecute(1));
            // A command built without a predicate can always execute, even with a null parameter.
            Assert.True(new RelayCommand(p => { }).CanExecute(null));
            Assert.Throws<ArgumentNullException>(() => new RelayCommand(null));
        }

        [Fact]
        public void ExceptionHelperDescribesAKnownException()
        {
            // The type name is found inside the text. The description gets a numeric prefix and
            // wording about dividing, and the link holds the lower-case type name.
            Assert.True(ExceptionHelper.Instance.AppendExceptionDescription("System.DivideByZeroException: Attempted to divide by zero.", out string description, out string link));
            Assert.StartsWith("1013: ", description);
            Assert.Contains("divide", description);
            Assert.Contains("dividebyzeroexception", link);

            // Text without a known exception returns false and sets both outputs to empty strings,
            // not null.
            Assert.False(ExceptionHelper.Instance.AppendExceptionDescription("All went well.", out description, out link));
            Assert.Equal(string.Empty, description);
            Assert.Equal(string.Empty, link);
        }
    }
}
