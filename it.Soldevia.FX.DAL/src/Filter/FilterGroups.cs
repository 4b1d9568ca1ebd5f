using System.Collections.Generic;

namespace it.Soldevia.FX.DAL.Filter
{
	/// <summary>
	/// Groups of conditions combined together; each group carries the joiner placed before it.
	/// </summary>
	public class FilterGroups
	{
		private List<FilterGroup> _groups;

		public FilterGroups()
		{
			this._groups = new List<FilterGroup>();
		}

		public void AddAND(FilterGroup group)
		{
			if (group == null || group.Contitions.Count == 0) return;

			if (this._groups.Count == 0)
				group.FilterJoin = "";
			else
				group.FilterJoin = "AND";

			this._groups.Add(group);
		}

		public List<FilterGroup> Groups
		{
			get { return _groups; }
		}
	}
}
