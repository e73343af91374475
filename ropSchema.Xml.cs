/*
 * Defines an object model for a schema of entities, relationships, named lists and named pair
 * lists, shaped for XmlSerializer and for property editors that read System.ComponentModel
 * attributes. Every node type implements IHasCollection: containers expose a dictionary from child
 * element name to their live child list, and leaf types return null. Constructing a Schema
 * publishes it as Schema.Instance. The string converters read that static to offer sorted name
 * choices drawn from the whole schema, so a Schema must be constructed before any converter is
 * asked for values.
 */
namespace ROPLib
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using XTreeInterfaces;
	
	/// <summary>
	/// XmlSerializer writes enum members by name, so renaming a member changes the XML text it
	/// reads and writes.
	/// </summary>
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
	
	/// <summary>
	/// Leaf node: its Collection returns null, which marks it as having no child lists.
	/// </summary>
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
	
	/// <summary>
	/// Named list whose ListItem children are reachable both through Items and through the
	/// Collection dictionary.
	/// </summary>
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
			// The dictionary stores a reference to the list created just above, so assigning a
			// different list to Items later leaves Collection pointing at the old one.
			Collection = new Dictionary<string, object>()
			{
				{ "ListItem", Items },
			};
		}
	}

	/// <summary>
	/// Offers every attribute name in the schema as a choice; GetStandardValuesExclusive is not
	/// overridden, so its default of false still lets the user type a name that is not in the list.
	/// </summary>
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

			// For a Relationship the choices are the attributes of the entity named by EntityA;
			// for an Entity they are its own attributes; any other instance gets an empty list.
			if (context.Instance is Relationship)
			{
				// Getting relationship A entity names...
				string entityName = (context.Instance as Relationship).EntityA;
				Entity aEntity = null;

				// Containers are searched in order and the first entity whose name equals EntityA
				// wins; if none matches, or EntityA is null and no entity is unnamed, no names are
				// added.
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

			// Unlike GetSortedAttributeNames, duplicates are kept here, so an entity with two
			// attributes named "Id" shows "Id" twice.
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
			// Names from all containers are flattened without removing duplicates, so two entities
			// named "Order" in different containers both appear.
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
			// Each converter sorts with the default culture-sensitive string comparison before
			// returning.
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

	public class Schema : IHasCollection
	{
		/// <summary>
		/// Static pointer to the most recently constructed Schema; the converters depend on it and
		/// get a NullReferenceException if no Schema has been created.
		/// </summary>
		public static Schema Instance { get; private set; }
		[Browsable(false)]
		public List<EntitiesContainer> EntitiesContainer { get; set; }
		[Browsable(false)]
		public List<ListsContainer> ListsContainer { get; set; }
		[Browsable(false)]
		public List<PairsContainer> PairsContainer { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public Schema()
		{
			// Set first, so any later Schema construction, including one made by XmlSerializer
			// while loading, replaces the instance the converters see.
			Instance = this;
			EntitiesContainer = new List<EntitiesContainer>();
			ListsContainer = new List<ListsContainer>();
			PairsContainer = new List<PairsContainer>();
			Collection = new Dictionary<string, object>()
			{
				{ "EntitiesContainer", EntitiesContainer },
				{ "ListsContainer", ListsContainer },
				{ "PairsContainer", PairsContainer },
			};
		}

		public List<string> GetSortedAttributeNames()
		{
			List<string> names = new List<string>();
			// Collects attribute names across all containers and entities, skipping repeats with a
			// linear Contains check; for entity X with "Name","Id" and entity Y with "Id", the
			// result after sorting is ["Id","Name"].
			EntitiesContainer.ForEach(t => t.Entities.ForEach(e => e.EntityAttributes.ForEach(a => { if (!names.Contains(a.Name)) names.Add(a.Name); })));
			names.Sort();

			return names;
		}
	}

	public class EntitiesContainer : IHasCollection
	{
		[Browsable(false)]
		public List<Entity> Entities { get; set; }
		[Browsable(false)]
		public List<Relationship> Relationships { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public EntitiesContainer()
		{
			Entities = new List<Entity>();
			Relationships = new List<Relationship>();
			// Keys are the child element names, and the values are the same list objects that the
			// properties hold.
			Collection = new Dictionary<string, object>()
			{
				{ "Entity", Entities },
				{ "Relationship", Relationships },
			};
		}
	}

	public class Entity : IHasCollection
	{
		[Category("Name"), XmlAttribute]
		public string Name { get; set; }
		[Browsable(false)]
		public List<EntityAttribute> EntityAttributes { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public Entity()
		{
			EntityAttributes = new List<EntityAttribute>();
			// Same pattern as the other containers: one key naming the child type, mapped to the
			// live EntityAttributes list.
			Collection = new Dictionary<string, object>()
			{
				{ "EntityAttribute", EntityAttributes },
			};
		}
	}

	public class EntityAttribute : IHasCollection
	{
		/// <summary>
		/// The converter lists attribute names already used anywhere in the schema, which makes it
		/// easy to reuse a name across entities.
		/// </summary>
		[Category("Name"), XmlAttribute, TypeConverter(typeof(AttributeNameConverter))]
		public string Name { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get { return null; } }
	}

	public class Relationship : IHasCollection
	{
		/// <summary>
		/// Choices come from every entity name in the schema; EntityAttributesConverter later
		/// resolves this value by name to find the entity.
		/// </summary>
		[Category("Relationship"), XmlAttribute, TypeConverter(typeof(EntityNameConverter))]
		public string EntityA { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get { return null; } }
	}

	public class ListItem : IHasCollection
	{
		[Category("Name"), XmlAttribute]
		public string Name { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get { return null; } }
	}

	public class ListsContainer : IHasCollection
	{
		[Browsable(false)]
		public List<ListOfItems> ListOfItems { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public ListsContainer()
		{
			ListOfItems = new List<ListOfItems>();
			Collection = new Dictionary<string, object>()
			{
				{ "ListOfItems", ListOfItems },
			};
		}
	}

	public class ListOfPairs : IHasCollection
	{
		[Category("Name"), XmlAttribute]
		public string Name { get; set; }
		[Browsable(false)]
		public List<PairItem> Pairs { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public ListOfPairs()
		{
			// Pairs is created before Collection so the dictionary captures the real list rather
			// than null.
			Pairs = new List<PairItem>();
			Collection = new Dictionary<string, object>()
			{
				{ "PairItem", Pairs },
			};
		}
	}

	public class PairsContainer : IHasCollection
	{
		[Browsable(false)]
		public List<ListOfPairs> ListOfPairs { get; set; }

		[Browsable(false), XmlIgnore]
		public Dictionary<string, object> Collection { get; protected set; }

		public PairsContainer()
		{
			// ListOfPairs is created before the dictionary that references it, the same order
			// every container constructor here follows.
			ListOfPairs = new List<ListOfPairs>();
			Collection = new Dictionary<string, object>()
			{
				{ "ListOfPairs", ListOfPairs },
			};
		}
	}
}
