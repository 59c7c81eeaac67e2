using System.Windows.Forms;
using WorkspaceAddin;
using Xunit;

// The wizards' forms and their user settings file are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ObserverTests
{
    [Fact]
    public void NotifyAppendsTheSubjectStateToTheBox()
    {
        var subject = new ConcreteSubject();
        var box = new RichTextBox();
        subject.Attach(new ConcreteObserver(subject, box));
        subject.SubjectState = "Started";
        subject.Notify(box);
        subject.SubjectState = "Finished";
        subject.Notify(box);
        Assert.Equal("Started\nFinished\n", box.Text);
    }
}
