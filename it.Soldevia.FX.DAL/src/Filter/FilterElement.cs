/*
 * Describes one filter condition over an entity property: the PropertyInfo to test, the operator,
 * the value to compare against, an ignore-case flag and a join string. GeoFilterMBR specializes it
 * to a condition whose value is an Envelope.
 */
using System;
using System.Reflection;

namespace it.Soldevia.FX.DAL.Filter
{
    using it.Soldevia.FX.Geo;
    using it.Soldevia.FX.Geo.Geometries;

    public class FilterElement
    {
        FilterOperator _operator;
        Object _filtervalue;
        PropertyInfo _property;
        string _filterjoin;
        bool _ignorecase;

        public FilterElement()
        {
        }

        /// <summary>
        /// Case-sensitive by default: the three-argument form passes false for ignoreCase.
        /// </summary>
        public FilterElement(PropertyInfo _Property, FilterOperator _Operator, object _FilterValue)
            : this(_Property, _Operator, _FilterValue, false)
        { }

        public FilterElement(PropertyInfo _Property, FilterOperator _Operator, object _FilterValue, bool ignoreCase)
        {
            _operator = _Operator;
            _property = _Property;
            _filtervalue = _FilterValue;
            _ignorecase = ignoreCase;
        }

        public FilterOperator Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public Object FilterValue
        {
            get { return _filtervalue; }
            set { _filtervalue = value; }
        }

        public PropertyInfo Property
        {
            get { return _property; }
            set { _property = value; }
        }

        /// <summary>
        /// No constructor sets the join, so it stays null until assigned.
        /// </summary>
        public String FilterJoin
        {
            get { return _filterjoin; }
            set { _filterjoin = value; }
        }

        public Boolean IgnoreCase
        {
            get { return _ignorecase; }
            set { _ignorecase = value; }
        }
    }


    public class GeoFilterMBR : FilterElement
    {
        /// <summary>
        /// Fixes the operator to Equals and ignoreCase to true, with the bounding envelope as the
        /// filter value.
        /// </summary>
        public GeoFilterMBR(PropertyInfo _Property, Envelope Mbr)
            : base(_Property, FilterOperator.Equals, Mbr, true)
        { }

    }
}
