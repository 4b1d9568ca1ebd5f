/*
 * Runs a list of transitions one after another: the constructor queues them and starts the first,
 * and each completion removes the finished one and starts the next until the list is empty.
 */
using System;
using System.Collections.Generic;

namespace it.Soldevia.FX.Windows.Transitions
{
    class TransitionChain
    {
        LinkedList<Transition> m_listTransitions = new LinkedList<Transition>();

        public TransitionChain(params Transition[] transitions)
        {
            foreach (Transition transition in transitions)
            {
                m_listTransitions.AddLast(transition);
            }
            runNextTransition();
        }

        private void runNextTransition()
        {
            if (m_listTransitions.Count == 0)
                return;

            Transition transition = m_listTransitions.First.Value;
            transition.TransitionCompletedEvent += new EventHandler<Transition.Args>(onTransitionCompleted);
            transition.run();
        }

        private void onTransitionCompleted(object sender, Transition.Args e)
        {
            Transition transition = (Transition)sender;
            // Unsubscribing keeps a later completion of this transition from advancing the chain a
            // second time.
            transition.TransitionCompletedEvent -= onTransitionCompleted;
            m_listTransitions.RemoveFirst();
            runNextTransition();
        }
    }
}
