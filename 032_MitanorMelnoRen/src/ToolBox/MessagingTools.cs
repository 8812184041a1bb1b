/*
 * Opens or creates a message queue by path with an XML formatter for PaseoCommand bodies, and
 * takes the first message with a given label off a queue. InitializeMessageBox leaves an existing
 * queue's permissions alone and only sets its formatter; a newly created queue also gets access
 * rights. Any failure is written to the console and the event log and gives null, so callers must
 * check the result before using it.
 */
using System;
using System.Messaging;
using System.Globalization;
using System.Diagnostics;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.ToolBox
{
    /// <summary>
    /// Summary description for MessagingTools.
    /// </summary>
    class MessagingTools
    {
        public const string USER_SYSTEM = "SYSTEM";
        public const string USER_EVERYONE_FR = @"Tout le Monde";
        public const string USER_EVERYONE_EN = @"Everyone";

        private MessagingTools() { }


        /// <summary>
        /// Initialize the private queue for the current computer.
        /// </summary>
        /// <param name="BoxFullName"></param>
        /// <returns></returns>
        public static MessageQueue InitializeMessageBox(string BoxFullName)
        {
            MessageQueue msq;

            try
            {
                // An existing queue keeps the permissions it already has; only its formatter is
                // set here.
                if (MessageQueue.Exists(BoxFullName))
                {
                    msq = new MessageQueue(BoxFullName);
                    Type[] messageTypes = new Type[1];
                    messageTypes[0] = typeof(PaseoCommand);
                    msq.Formatter = new XmlMessageFormatter(messageTypes);
                    return msq;
                }

                msq = MessageQueue.Create(BoxFullName);
                // SYSTEM gets full control of the new queue; the everyone grant below depends on
                // the installed UI culture.
                msq.SetPermissions(USER_SYSTEM, MessageQueueAccessRights.FullControl);

                MessageQueueAccessRights everyoneRights = MessageQueueAccessRights.WriteMessage
                    | MessageQueueAccessRights.PeekMessage
                    | MessageQueueAccessRights.ReceiveMessage
                    | MessageQueueAccessRights.GetQueueProperties;

                // The everyone account name is picked by the installed UI culture name; for any
                // culture not listed, such as de-DE, no everyone grant is set and only SYSTEM has
                // rights.
                switch (System.Globalization.CultureInfo.InstalledUICulture.Name)
                {
                    case "fr-FR":
                        msq.SetPermissions(USER_EVERYONE_FR, everyoneRights, AccessControlEntryType.Allow);
                        break;
                    case "en-EN":
                    case "en-US":
                        msq.SetPermissions(USER_EVERYONE_EN, everyoneRights, AccessControlEntryType.Allow);
                        break;
                }

                // The formatter lets received bodies be read back as PaseoCommand objects.
                Type[] messageType = new Type[1];
                messageType[0] = typeof(PaseoCommand);
                msq.Formatter = new XmlMessageFormatter(messageType);

                return msq;
            }
            catch (Exception ex)
            {
                Console.WriteLine("### ERROR : " + ex.Message);
                Console.WriteLine(ex.StackTrace);
                // A new resource manager picks the message language from the current culture.
                PaseoRessourcesManager rssMgr = new PaseoRessourcesManager();
                EventLog.WriteEntry("PaseoCommunicationEngine", string.Format(rssMgr.GetRessource("ToolBox.Error.MSMQueueNotInitialized"), ex.Message));
                return null;
            }
        }
        /// <summary>
        /// Permet de récupérer un message particulier d'une queue.
        /// </summary>
        /// <param name="queue">La queue</param>
        /// <param name="labelToFind">Le label recherche</param>
        /// <param name="timeOut">Temps d'attente maximum</param>
        /// <returns>Le message s'il est trouve</returns>
        public static Message ReceiveByLabel(MessageQueue queue, string labelToFind, TimeSpan timeOut)
        {
            MessageEnumerator enumerator = queue.GetMessageEnumerator2();
            Message receivedMessage = null;

            // MoveNext waits up to timeOut for each next message; the loop stops when none arrives
            // within that time or when a label matches.
            while (enumerator.MoveNext(timeOut))
            {
                if (enumerator.Current.Label == labelToFind)
                {
                    // RemoveCurrent takes only the matched message off the queue; messages with
                    // other labels stay where they are.
                    receivedMessage = enumerator.RemoveCurrent();
                    break;
                }
            }
            enumerator.Dispose();
            // Null means no message with that label arrived before the timeout.
            return receivedMessage;
        }
    }
}
