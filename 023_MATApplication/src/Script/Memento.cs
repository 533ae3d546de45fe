/*
 * Pairs an Action with an arbitrary state object as an ICommand; both stay replaceable through
 * properties, and callers must cast State when reading it.
 */
using System;

namespace MAT.Application.Script
{
	public class Memento : MAT.Application.Script.ICommand
	{
		protected object state;
		protected MAT.Application.Script.Action action;

		public Memento(Action act, object st)
		{
			action = act;
			state = st;
		}
		public object State
		{
			get { return state; }
			set { state = value; }
		}

		public Action Action
		{
			get { return action; }
			set { action = value; }
		}
	}
}
