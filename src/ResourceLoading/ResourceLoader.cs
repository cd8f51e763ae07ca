/*
 * Applies localized resources embedded in the target's assembly to the target and to the controls
 * and components held in its fields, using reflection. It looks for a manifest resource named
 * after the type's full name and the current UI culture, tries the neutral name next, and returns
 * early if neither exists or the set is empty. It gathers the fields, suspends layout on child
 * containers, and applies resources to each component by its resolved name, also filling list-type
 * content properties. It then applies "$this" to the target and resumes layout in reverse order.
 * Every exception is swallowed, so a failure part way leaves only the earlier steps applied.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Threading;

namespace ResourceLoading {
  /// <summary>
  /// Resource Loader
  /// </summary>
  public class ResourceLoader {


    /// <summary>
    /// Load embedded resources for the controls in a form.
    /// </summary>
    public static void load_resources(object target) {
      try {
        if (target is System.Windows.Forms.Control) {
          ((System.Windows.Forms.Control)target).SuspendLayout();
        }
        try {
          Type type = target.GetType();
          MethodInfo getter = null;


          CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

          // For a type Ns.Form1 under culture "fr-FR", this name is "Ns.Form1.fr-FR.resources",
          // and the fallback below is "Ns.Form1.resources".
          string resourceName = type.FullName + "." + culture.Name + ".resources";

          Stream stream = type.Assembly.GetManifestResourceStream(resourceName);

          if (stream == null) stream = type.Assembly.GetManifestResourceStream(type.FullName + ".resources");

          if (stream == null) return;

          ResourceSet resourceSet = new ResourceSet(stream);
          IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
          // Entries are copied so the set can be closed at once and keys tested later with
          // ContainsKey; a duplicate key makes Add throw, and the outer catch absorbs it.
          Hashtable entries = new Hashtable();
          while (enumerator.MoveNext()) entries.Add(enumerator.Key, enumerator.Value);
          resourceSet.Close();

          if (entries.Count == 0) return;

          BindingFlags flags = BindingFlags.DeclaredOnly|BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic;
          FieldInfo[] fields;
          // DeclaredOnly returns one class level at a time, so for components each class from the
          // type up to, but not including, Component is walked; the first pass counts fields to
          // size the array, and the second fills it in the same order.
          if (target is System.ComponentModel.Component) {
            int size = 0;
            Type current = type;
            while (current != null) {
              FieldInfo[] declared = current.GetFields(flags);
              size += declared.Length;

              current = current.BaseType;
              if (current == typeof(System.ComponentModel.Component)) break;
            }
            fields = new FieldInfo[size];
            current = type;
            size = 0;
            while (current != null) {
              FieldInfo[] declared = current.GetFields(flags);
              for (int index = 0; index < declared.Length; index++) {
                fields[size] = declared[index];
                size ++;
              }
              current = current.BaseType;
              if (current == typeof(System.ComponentModel.Component)) break;
            }
          }
          else {
            fields = type.GetFields(flags);
          }


          for(int index = 0; index < fields.Length; index++)
		  {
			  FieldInfo field = fields[index];
			  // Containers that have children are suspended so that resource changes do not
			  // trigger a layout for each property; the loop after "$this" balances every suspend.
			  if (field.FieldType.IsClass)
			  {
				  object value = field.GetValue(target);
				   if (value != null && value is System.Windows.Forms.Control)
				   {
					   System.Windows.Forms.Control control = (System.Windows.Forms.Control)value;
					   if (control.Controls.Count > 0)
					   {
						   control.SuspendLayout();
					   }
				   }
			  }
		  }

          // The resource manager resolves by type with its own culture fallback, separate from the
          // stream lookup above, which only supplies the key set.
          ComponentResourceManager resources = new ComponentResourceManager(type);


          for(int index = 0; index < fields.Length; index++)
		  {
			  FieldInfo field = fields[index];

			  // Fields marked NonSerialized are skipped.
			  if (!field.IsNotSerialized && field.FieldType.IsClass)
			  {
				  object component = field.GetValue(target);
				  
				  if (component != null)
				  {
				  
					  PropertyInfo nameProperty = component.GetType().GetProperty("Name", typeof(string));
					  string name = null;
					  if (nameProperty != null)
					  {
						  try
						  {
							  name = (string)nameProperty.GetValue(component, null);
						  }
						  catch
						  {
						  }
					  }

					  // The name is taken from the component's Name property first, then from a
					  // target property whose getter returns this same instance, and finally from
					  // the field name.
					  if (name == null || name == "")
					  {

						  PropertyInfo[] properties = type.GetProperties(flags);

						  for(int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
						  {
							  getter = properties[propertyIndex].GetGetMethod(true);
							  if (getter != null && getter.ReturnType == component.GetType() && getter.GetParameters().Length == 0)
							  {

								  object result = getter.Invoke(target, null);
								  if (result == component)
								  {
									  name = properties[propertyIndex].Name;
									  break;
								  }
							  }
						  }
					  }

					  if (name == null || name == "") name = field.Name;

					  if (name != null && name != "")
					  {
						  resources.ApplyResources(component, name);
						  PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(component);

						  for(int descriptorIndex = 0; descriptorIndex < descriptors.Count; descriptorIndex++)
						  {
							  PropertyDescriptor descriptor = descriptors[descriptorIndex];

							  if (descriptor.SerializationVisibility == DesignerSerializationVisibility.Content)
							  {
								  object content = descriptor.GetValue(component);

								  if (content is IList)
								  {
									  for(int itemIndex = 0; itemIndex < ((IList)content).Count; itemIndex++)
									  {
										  // Item keys are "name.Property" for item 0, then the
										  // index is appended; for example, item 2 of Items on
										  // "list1" reads "list1.Items2". Only keys found in the
										  // entries are read, and a rejected assignment is
										  // ignored.
										  string key = name + '.' + descriptor.Name;
										  if (itemIndex > 0)
										  {
											  key += itemIndex.ToString();
										  }

										  if (entries.ContainsKey(key))
										  {
											  object item = resources.GetObject(key);

											  try
											  {
												  ((IList)content)[itemIndex] = item;
											  }
											  catch
											  {
											  }
										  }
									  }
								  }
							  }
						  }
					  }
				  }
			  }
		  }

          try {
            // "$this" is the key prefix for the target itself.
            resources.ApplyResources(target, "$this");
          } catch { }

          if (entries.ContainsKey("$this.AutoScaleDimensions")) {
            // A stored Size is converted to the SizeF that AutoScaleDimensions takes.
            object dimensions = resources.GetObject("$this.AutoScaleDimensions");
            if (dimensions is Size) {
              ((ContainerControl)target).AutoScaleDimensions = new SizeF(((Size)dimensions).Width, ((Size)dimensions).Height);
            }
          }



          // Resumes in the reverse of the suspend order and forces a layout pass on each
          // container.
          for(int index = fields.Length - 1; index >= 0; index--)
		  {
			  FieldInfo field = fields[index];
			  if (field.FieldType.IsClass)
			  {
				  object value = field.GetValue(target);
				   if (value != null && value is System.Windows.Forms.Control)
				   {
					   System.Windows.Forms.Control control = (System.Windows.Forms.Control)value;
					   if (control.Controls.Count > 0)
					   {
						   control.ResumeLayout(false);
						   control.PerformLayout();
					   }
				   }
			  }
		  }
		  }
		  finally
		  {
			  // This runs on the early returns too, which happen after the target has already been
			  // suspended.
			  if (target is System.Windows.Forms.Control) {
				  ((System.Windows.Forms.Control)target).ResumeLayout(false);
			  }
		  }
        }
        catch { }
      }
  }
}
