using System.Collections.Generic;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    // Subject (Subject)
    public abstract class Subject//provide an interface for attaching and detaching Observer objects    
    {
        //maintain a list of observers
        private List<Observer> _observers = new List<Observer>();

        //provide an interface for attaching Observer objects (attach() and detach()--add and remove those objects from the list maintained by subject)
        public void Attach(Observer observer)
        {
            // The same observer can be attached twice and would then receive every notification
            // twice.
            _observers.Add(observer);
        }
        public void Detach(Observer observer)
        {
            // Removes only the first matching entry.
            _observers.Remove(observer);
        }

        //provide an interface for notifying observers (notify())
        public void Notify(RichTextBox txtBox)
        {
            // Attaching or detaching from inside Update changes the list during this loop and
            // throws InvalidOperationException.
            foreach (Observer o in _observers)
            {
                o.Update(txtBox);
            }
        }
    }

    // ConcreteSubject
    //inherits from Subject and inherits the logic for maintaining Observer objects
    public class ConcreteSubject : Subject
    {
        private string _subjectState;

        //SubjectState is used to store the state of interest to observer objects
        public string SubjectState
        {
            get { return _subjectState; }
            set { _subjectState = value; }
        }
    }
}
