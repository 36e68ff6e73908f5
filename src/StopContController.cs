namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Stop Changing Controller message (type 8): which Changing Controller messages
    /// of the list it stops (MessagesToStop, at least one).
    /// </summary>
    internal class StopContController : ChooseItemsDialog
    {
        private const string Title = "Stop Changing Controller Message";
        private const string Label = "Changing Controller messages to stop:";
        private const string NoneChosen = "Choose at least one Changing Controller message.";

        public StopContController(Type owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        public StopContController(WindowWrapper owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        protected override void Fill()
        {
            OfferMessages(MessageItem.MessageType.ChangingController);
        }

        protected override void Store()
        {
            mItem.MessagesToStop = Chosen<MessageItem>();
        }
    }
}
