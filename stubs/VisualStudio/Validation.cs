// Stand-in for Visual Studio's DSL Tools runtime: validation of model elements by their [ValidationMethod] methods.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	/// <summary>When validation runs.</summary>
	[Flags]
	public enum ValidationCategories
	{
		Open = 1,
		Save = 2,
		Menu = 4,
		Load = 8,
		Custom = 16
	}

	public enum ValidationState
	{
		Inherited,
		Enabled,
		Disabled
	}

	/// <summary>Switches validation of a class's elements on or off.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class ValidationStateAttribute : Attribute
	{
		public ValidationStateAttribute(ValidationState state)
		{
			this.State = state;
		}

		public ValidationState State { get; private set; }
	}

	/// <summary>Marks a method taking a ValidationContext that validates an element in the given categories.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		public ValidationMethodAttribute(ValidationCategories categories)
		{
			this.Categories = categories;
		}

		public ValidationCategories Categories { get; private set; }
	}

	public enum ViolationType
	{
		Error,
		Warning,
		Message
	}

	/// <summary>A message a validation method logged, with the elements it is about.</summary>
	public class ValidationMessage
	{
		internal ValidationMessage(string description, string code, ViolationType type, ModelElement[] elements)
		{
			this.Description = description;
			this.Code = code;
			this.Type = type;
			this.Elements = new ReadOnlyCollection<ModelElement>(elements ?? new ModelElement[0]);
		}

		public string Description { get; private set; }

		public string Code { get; private set; }

		public ViolationType Type { get; private set; }

		public ReadOnlyCollection<ModelElement> Elements { get; private set; }

		public override string ToString()
		{
			return this.Type + " " + this.Code + ": " + this.Description;
		}
	}

	/// <summary>What a validation run passes to the validation methods, and the messages they log.</summary>
	public class ValidationContext
	{
		private List<ValidationMessage> messages = new List<ValidationMessage>();

		public ValidationContext(ValidationCategories categories)
		{
			this.Categories = categories;
		}

		public ValidationCategories Categories { get; private set; }

		public ReadOnlyCollection<ValidationMessage> CurrentViolations
		{
			get { return this.messages.AsReadOnly(); }
		}

		public void LogError(string description, string code, params ModelElement[] elements)
		{
			this.messages.Add(new ValidationMessage(description, code, ViolationType.Error, elements));
		}
	}

	/// <summary>
	/// Runs, for each element whose class has validation enabled, every [ValidationMethod] method
	/// (public or not) of its class hierarchy whose categories match, and keeps the messages logged.
	/// </summary>
	public class ValidationController
	{
		private List<ValidationMessage> messages = new List<ValidationMessage>();
		private Dictionary<Type, List<MethodInfo>> methodCache = new Dictionary<Type, List<MethodInfo>>();

		/// <summary>The messages of the last run.</summary>
		public ReadOnlyCollection<ValidationMessage> ValidationMessages
		{
			get { return this.messages.AsReadOnly(); }
		}

		public ReadOnlyCollection<ValidationMessage> ErrorMessages
		{
			get { return this.messages.FindAll(delegate(ValidationMessage m) { return m.Type == ViolationType.Error; }).AsReadOnly(); }
		}

		/// <summary>Validates every element of the partition's store; true when no error was logged.</summary>
		public bool Validate(Partition partition, ValidationCategories categories)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			return Validate(partition.Store.ElementDirectory.AllElements, categories);
		}

		/// <summary>Validates the elements; true when no error was logged.</summary>
		public bool Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
		{
			if (elements == null) throw new ArgumentNullException("elements");
			ValidationContext context = new ValidationContext(categories);
			foreach (ModelElement element in elements)
			{
				if (element == null || element.IsDeleted)
					continue;
				foreach (MethodInfo method in GetMethods(element.GetType()))
				{
					ValidationMethodAttribute attribute = (ValidationMethodAttribute)Attribute.GetCustomAttribute(method, typeof(ValidationMethodAttribute));
					if ((attribute.Categories & categories) != 0)
					{
						try
						{
							method.Invoke(element, new object[] { context });
						}
						catch (TargetInvocationException ex)
						{
							throw ex.InnerException;
						}
					}
				}
			}
			this.messages = new List<ValidationMessage>(context.CurrentViolations);
			return this.ErrorMessages.Count == 0;
		}

		private List<MethodInfo> GetMethods(Type type)
		{
			List<MethodInfo> methods;
			if (this.methodCache.TryGetValue(type, out methods))
				return methods;
			methods = new List<MethodInfo>();
			ValidationStateAttribute state = (ValidationStateAttribute)Attribute.GetCustomAttribute(type, typeof(ValidationStateAttribute), true);
			if (state != null && state.State == ValidationState.Enabled)
			{
				List<MethodInfo> seen = new List<MethodInfo>();
				for (Type current = type; current != null; current = current.BaseType)
				{
					foreach (MethodInfo method in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] parameters = method.GetParameters();
						if (parameters.Length != 1 || parameters[0].ParameterType != typeof(ValidationContext) || !method.IsDefined(typeof(ValidationMethodAttribute), false))
							continue;
						MethodInfo slot = method.GetBaseDefinition();
						if (seen.Contains(slot))
							continue;
						seen.Add(slot);
						methods.Add(method);
					}
				}
			}
			this.methodCache.Add(type, methods);
			return methods;
		}
	}
}
