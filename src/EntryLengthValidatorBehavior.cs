/*
 * Keeps an Entry's text within MaxLength by restoring the previous text whenever an edit makes it
 * longer.
 */
using Xamarin.Forms;

namespace GalteBex.Behavior
{
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += (sender, e) =>
            {
                if (e.NewTextValue?.Length > MaxLength)
                    entry.Text = e.OldTextValue;
            };
        }
    }
}
