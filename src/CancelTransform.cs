namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Cancel MIDI Filter/Transform message (type 7): which Filter/Transform messages
    /// of the list it stops (MessagesToStop, at least one).
    /// </summary>
    internal class CancelTransform : ChooseItemsDialog
    {
        private const string Title = "Cancel MIDI Filter/Transform Message";
        private const string Label = "Filter/Transform messages to cancel:";
        private const string NoneChosen = "Choose at least one Filter/Transform message.";

        public CancelTransform(Type owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        public CancelTransform(WindowWrapper owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        protected override void Fill()
        {
            OfferMessages(MessageItem.MessageType.FilterTransform);
        }

        protected override void Store()
        {
            mItem.MessagesToStop = Chosen<MessageItem>();
        }
    }
}
