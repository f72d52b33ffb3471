using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DEPOT.Tests
{
	/// <summary>
	/// Answers the modal dialogs that the program opens, in the order the test expects them, from
	/// a timer that ticks inside their modal loop. A dialog that no answer expects is cancelled
	/// after a few seconds and reported when the driver is disposed, so no test waits on it.
	/// </summary>
	public class DialogDriver : IDisposable
	{
		private Queue<Predicate<Form>> myExpected = new Queue<Predicate<Form>>();
		private Queue<Action<Form>> myAnswers = new Queue<Action<Form>>();
		private List<Form> myBusy = new List<Form>();
		private List<string> myUnexpected = new List<string>();
		private Timer myTimer = new Timer();
		private DateTime myWaitingSince = DateTime.MaxValue;

		public DialogDriver()
		{
			myTimer.Interval = 50;
			myTimer.Tick += new EventHandler(timerTick);
			myTimer.Start();
		}

		/// <summary>
		/// The next dialog must be a T; answer gets it once it is shown.
		/// </summary>
		public void Expect<T>(Action<T> answer) where T : Form
		{
			myExpected.Enqueue(delegate(Form shown) { return shown is T; });
			myAnswers.Enqueue(delegate(Form shown) { answer((T)shown); });
		}

		/// <summary>
		/// The next dialog must be a message box: its text goes into messages and result closes it.
		/// </summary>
		public void ExpectMessage(DialogResult result, List<string> messages)
		{
			myExpected.Enqueue(delegate(Form shown) { return shown.GetType().Name == "MessageBoxForm"; });
			myAnswers.Enqueue(delegate(Form shown)
			{
				messages.Add(Field<string>(shown, "msgbox_text"));
				shown.DialogResult = result;
			});
		}

		public static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static void Click(object form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// The first control under parent, at any depth, that is a T and passes match.
		/// </summary>
		public static T Find<T>(Control parent, Predicate<T> match) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T && match((T)child))
					return (T)child;
				T found = Find<T>(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		private void timerTick(object sender, EventArgs e)
		{
			Form top = null;
			foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
				if (form.Modal && form.Visible && form.DialogResult == DialogResult.None)
					top = form;
			if (top == null || myBusy.Contains(top))
			{
				myWaitingSince = DateTime.MaxValue;
				return;
			}
			if (myWaitingSince == DateTime.MaxValue)
				myWaitingSince = DateTime.Now;
			else if (DateTime.Now - myWaitingSince > TimeSpan.FromSeconds(5))
			{
				myUnexpected.Add(top.GetType().Name + " \"" + top.Text + "\"");
				top.DialogResult = DialogResult.Cancel;
				return;
			}
			if (myExpected.Count == 0 || !myExpected.Peek()(top))
				return;
			myExpected.Dequeue();
			Action<Form> answer = myAnswers.Dequeue();
			myWaitingSince = DateTime.MaxValue;
			myBusy.Add(top);
			// Posted, so that a dialog the answer opens runs a modal loop of its own while this
			// timer goes on ticking.
			top.BeginInvoke((MethodInvoker)delegate
			{
				try
				{
					answer(top);
				}
				finally
				{
					myBusy.Remove(top);
				}
			});
		}

		public void Dispose()
		{
			myTimer.Stop();
			if (myUnexpected.Count > 0 || myAnswers.Count > 0)
				throw new InvalidOperationException("Dialogs not expected: " +
					string.Join(", ", myUnexpected.ToArray()) + "; answers left: " + myAnswers.Count);
		}
	}
}
