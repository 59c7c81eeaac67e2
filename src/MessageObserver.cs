/*
 * A single MessageObserver is created on first use of Instance, and its NewMessage passes a string
 * to every handler attached to MessageReceived.
 */
namespace WorkspaceAddin
{
    public class MessageObserver
    {
        public delegate void OnMessageReceived(string message);

        private static MessageObserver instance;

        public event OnMessageReceived MessageReceived;

        private MessageObserver()
        {
        }

        public void NewMessage(string message)
        {
            // With no handler attached, the message is dropped.
            if (MessageReceived != null)
                MessageReceived(message);
        }

        public static MessageObserver Instance
        {
            get
            {
                if (instance == null)
                    instance = new MessageObserver();
                return instance;
            }
        }
    }
}
