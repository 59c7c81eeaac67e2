using System.Windows.Forms;
using WorkspaceAddin;
using Xunit;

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
