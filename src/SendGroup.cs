namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Send Group message (type 9): which groups it sends (Groups, at least one). A
    /// group this message belongs to is not offered, since sending it would send itself again.
    /// </summary>
    internal class SendGroup : ChooseItemsDialog
    {
        private const string Title = "Send Group Message";
        private const string Label = "Groups to send:";
        private const string NoneChosen = "Choose at least one group.";

        public SendGroup(Type owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        public SendGroup(WindowWrapper owner) : base(owner, Title, Label, NoneChosen)
        {
        }

        protected override void Fill()
        {
            for (int i = 0; i < _form.groups.Count; i++)
                if (!mItem.GroupNum.Contains(i))
                    Offer(_form.groups[i], (i + 1) + ". " + _form.groups[i].Name, mItem.Groups.Contains(_form.groups[i]));
        }

        protected override void Store()
        {
            mItem.Groups = Chosen<GroupItem>();
        }
    }
}
