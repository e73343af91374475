namespace ROPLib
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using XTreeInterfaces;
	
	public enum CardinalityEnum
	{
		OneToZeroOrOne,
		OneToOne,
		OneToMany,
		ManyToOne,
		ManyToMany,
		ManyToZeroOrOne,
	}

	public enum DataType
	{
		Bool,
		Int,
		String,
		DateTime,
	}
	
	public class PairItem : IHasCollection
	{
		string _name;
		string _aIs;
		string _bIs;
		
		[Category("Name"), XmlAttribute]
		public string Name { get { return _name; } set { _name = value; } }
		[Category("Pair"), XmlAttribute]
		public string A_Is { get { return _aIs; } set { _aIs = value; } }
		[Category("Pair"), XmlAttribute]
		public string B_Is { get { return _bIs; } set { _bIs = value; } }
		
		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get { return null; } }
	}
	
	public class ListOfItems : IHasCollection
	{
		string _name;
		List<ListItem> _items;
		Dictionary<string, object> _collection;
		
		[Category("Name"), XmlAttribute]
		public string Name { get { return _name; } set { _name = value; } }
		[Browsable(false)]
		public List<ListItem> Items { get { return _items; } set { _items = value; } }
		
		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get { return _collection; } protected set { _collection = value; } }
		
		public ListOfItems()
		{
			Items = new List<ListItem>();
			Collection = new Dictionary<string, object>()
			{
				{ "ListItem", Items },
			};
		}
	}

	public class AttributeNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Get names, sort.
			List<string> names = Schema.Instance.GetSortedAttributeNames();

			return new StandardValuesCollection(names);
		}
	}
	
	public class EntityAttributesConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string> names = new List<string>();

			if (context.Instance is Relationship)
			{
				// Getting relationship A entity names...
				string entityName = (context.Instance as Relationship).EntityA;
				Entity aEntity = null;

				foreach (EntitiesContainer ec in Schema.Instance.EntitiesContainer)
				{
					aEntity = ec.Entities.Find(t => (t.Name == entityName));

					if (aEntity != null)
					{
						break;
					}
				}

				if (aEntity != null)
				{
					aEntity.EntityAttributes.ForEach(t => names.Add(t.Name));
				}
			}
			else if (context.Instance is Entity)
			{
				(context.Instance as Entity).EntityAttributes.ForEach(t => names.Add(t.Name));
			}

			names.Sort();
			return new StandardValuesCollection(names);
		}
	}

	public class EntityNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string> names = new List<string>();
			Schema.Instance.EntitiesContainer.ForEach(t => t.Entities.ForEach(a => names.Add(a.Name)));
			names.Sort();

			return new StandardValuesCollection(names);
		}
	}
	
	public class ListOfItemsNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string> names = new List<string>();

			// Go through lists of items in the Lists container.
			Schema.Instance.ListsContainer.ForEach(t => t.ListOfItems.ForEach(l => names.Add(l.Name)));
			names.Sort();

			return new StandardValuesCollection(names);
		}
	}
	
	public class ListOfPairsNameConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string> names = new List<string>();

			// Go through lists of Pairs in the Pairs container.
			Schema.Instance.PairsContainer.ForEach(t => t.ListOfPairs.ForEach(l => names.Add(l.Name)));
			names.Sort();

			return new StandardValuesCollection(names);
		}
	}
}
