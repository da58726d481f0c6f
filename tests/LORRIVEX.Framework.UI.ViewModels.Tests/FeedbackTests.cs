/*
 * Sends FeedbackViewModel mails to an SMTP endpoint on the loopback address and checks what
 * arrives. Send subscribes to FeedbackMessageSent, starts the sending and waits at most 30 seconds
 * for the error text, where an empty string means success. One test checks the subject, body,
 * rating, screenshot and attachments, including a missing file that is logged instead of attached.
 * The other points the view model at a port with no listener and expects a non-empty error.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LORRIVEX.Framework.MailServer;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Logging;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class FeedbackTests : TempFolderTest
    {
        private static async Task<string> Send(FeedbackViewModel feedback)
        {
            var sent = new TaskCompletionSource<string>();
            // TrySetResult, so a second raise of the event cannot throw on the already completed
            // task.
            feedback.FeedbackMessageSent += (s, error) => sent.TrySetResult(error);
            feedback.SendFeedback();
            // WhenAny returns whichever finishes first, so a mail that never completes fails after
            // 30 seconds instead of hanging the run.
            Assert.Same(sent.Task, await Task.WhenAny(sent.Task, Task.Delay(TimeSpan.FromSeconds(30))));
            // The task has completed at this point, so Result does not block.
            return sent.Task.Result;
        }

        private static FeedbackConfig Configuration(int port)
        {
            // Loopback without SSL; ApplicationName is the "Demo" that appears in the subject.
            return new FeedbackConfig { SmtpServer = IPAddress.Loopback.ToString(), SmtpPort = port, EnableSSL = false, ApplicationName = "Demo" };
        }

        [Fact]
        public async Task FeedbackIsMailedWithItsAttachments()
        {
            string settings = Path.Combine(Folder, "settings.txt");
            // This file is never written, to check that a missing attachment is skipped.
            string missing = Path.Combine(Folder, "missing.log");
            File.WriteAllText(settings, "language=en");

            using (var sink = new SmtpSink())
            {
                FeedbackConfig configuration = Configuration(sink.Port);
                // AdditinalFiles maps the attachment name to its path on disk.
                configuration.AdditinalFiles.Add("settings.txt", settings);
                configuration.AdditinalFiles.Add("missing.log", missing);
                var feedback = new FeedbackViewModel(configuration)
                {
                    FeedbackType = FeedbackType.ApplicationFeedback,
                    Rating = 4,
                    RatingText = "Good",
                    Message = "Works well.",
                    SenderEmailAddress = "anna@example.org",
                    IncludeScreenshot = true,
                    Screenshot = new Bitmap(4, 4)
                };
                Assert.Equal(string.Empty, await Send(feedback));

                string mail = sink.Messages.Single();
                Assert.Contains("Subject: Feedback (ApplicationFeedback) for Demo", mail);
                Assert.Contains("Works well.", mail);
                Assert.Contains("Rating: 4 of 5 - Good", mail);
                Assert.Contains("Sender: anna@example.org", mail);
                Assert.Contains("image/png", mail);
                Assert.Contains("Screenshot", mail);
                // The whole file is compared as one base64 string. That works because
                // "language=en" is 11 bytes, which gives 16 characters, well below any line wrap
                // in the encoded attachment.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(settings)), mail);
                Assert.DoesNotContain("missing.log", mail);
                // The missing file leaves only a line in the application log.
                Assert.Contains("The additional file could not be found on the disk: " + missing, File.ReadAllText(ApplicationLogger.LogFilePath));

                // The second mail goes to the same sink, so it is the last message received.
                feedback = new FeedbackViewModel(Configuration(sink.Port)) { FeedbackType = FeedbackType.ProblemReport, Rating = 1, Message = "It crashed." };
                Assert.Equal(string.Empty, await Send(feedback));
                mail = sink.Messages.Last();
                Assert.Contains("Subject: Feedback (ProblemReport) for Demo", mail);
                // A ProblemReport omits the rating line even though Rating is set to 1.
                Assert.DoesNotContain("Rating:", mail);
            }
        }

        [Fact]
        public async Task AnUnreachableServerIsReported()
        {
            // Port 0 lets the system pick a free port, and stopping the listener leaves nothing
            // accepting connections there, so the connection attempt fails.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // Any non-empty text counts, since the exact error depends on the platform's socket
            // failure.
            Assert.NotEqual(string.Empty, await Send(new FeedbackViewModel(Configuration(port)) { Message = "Hello" }));
        }
    }
}
