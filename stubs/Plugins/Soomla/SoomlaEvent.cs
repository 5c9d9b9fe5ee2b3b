// Stand-in for the Soomla store plug-in (billing): the base class of the store's event objects.
namespace Soomla
{
    public class SoomlaEvent
    {
        public readonly object Sender;
        public SoomlaEvent(object sender) { Sender = sender; }
    }
}
