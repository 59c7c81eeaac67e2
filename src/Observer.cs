using System.Windows.Forms;

namespace WorkspaceAddin
{
    // Observer (Observer)
    public abstract class Observer
    {
        //abstarct method Update() is defined here to receive any update notifications
        public abstract void Update(RichTextBox txtBox);
    }
    // ConcreteObserver (ConcreteObserver)
    //implements Update()
    public class ConcreteObserver : Observer
    {
        private string _observerState;
        private ConcreteSubject _subject;

        /// <summary>
        /// txtBox is not stored; Update receives the target box on each call.
        /// </summary>
        public ConcreteObserver(ConcreteSubject subject, RichTextBox txtBox)
        {
            //Subject is passed in through a constructor parameterv
            this._subject = subject;
        }
        //Update() retrieves the state from subject and updates the observer's state to be consistent with the subject's
        public override void Update(RichTextBox txtBox)
        {
            // Reads the subject's state at notify time, so the state must be set before Notify is
            // called.
            this._observerState = this._subject.SubjectState;
            // Goes through Invoker so the append can run when the notification comes
            // from a thread other than the UI thread.
            Invoker.InvokeControlMethodCall<RichTextBox>(txtBox, "AppendText", (this._observerState + "\n"));
        }

        // Gets or sets Subject
        public ConcreteSubject Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
    }
}
