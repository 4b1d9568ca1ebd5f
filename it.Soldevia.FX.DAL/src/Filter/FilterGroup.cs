/*
 * Collects filter conditions in order and stamps each one with the join keyword that links it to
 * the previous condition. The first condition gets an empty join, so the list reads as, e.g., "A",
 * "AND B", "OR C".
 */
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL.Filter
{
	public class FilterGroup
	{
		private List<FilterElement> _conditions;
		/// <summary>
		/// The group's own join, set by the caller and empty by default.
		/// </summary>
		private string _filterjoin;

		public FilterGroup()
		{
			this._conditions = new List<FilterElement>();
			this._filterjoin = "";
		}


		public void AddAND(FilterElement filter)
		{
			// A filter with neither a property nor a value is ignored; AddOR has no such check and
			// adds it anyway.
			if (filter.Property == null && filter.FilterValue == null) return;

			if (this._conditions.Count == 0)
				filter.FilterJoin = "";
			else
				filter.FilterJoin = "AND";

			this._conditions.Add(filter);

		}

		public void AddOR(FilterElement filter)
		{
			if (this._conditions.Count == 0)
				filter.FilterJoin = "";
			else
				filter.FilterJoin = "OR";

			this._conditions.Add(filter);
		}





		public List<FilterElement> Contitions
		{
			get { return _conditions; }
		}

		public string FilterJoin
		{
			get { return _filterjoin; }
			set { _filterjoin = value; }
		}


	}
}
