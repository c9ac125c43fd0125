/*
 * Loads a form type from an assembly file and keeps at most one open instance per type. ShowForm
 * finds the type and, if an instance is already recorded, returns it with false. Otherwise it
 * creates, records, shows and returns a new instance with true. Closing a form removes its entry
 * through the FormClosed handler, so the next call opens a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
	public class CFormColection
	{
		public IReadOnlyDictionary<Type, Form> TypeToForm => m_typeToForm;
        private Dictionary<Type, Form> m_typeToForm = new Dictionary<Type, Form>();
        public CFormColection()
		{
		}
		public KeyValuePair<Form, bool> ShowForm(string assemblyFileName, string typeName, params object[] objConstructData)
        {
            var assembly = Assembly.LoadFrom(assemblyFileName);

			Type type = null;
			if (string.IsNullOrEmpty(typeName))
			{
				// With no type name, the first Form subclass in GetTypes order whose name ends in
				// "Form", ignoring case, is chosen.
				var aTypes = assembly.GetTypes();
				foreach (var t in aTypes)
				{
					if (t.IsSubclassOf(typeof(Form))
						&& t.Name.EndsWith("Form", StringComparison.OrdinalIgnoreCase))
					{
						type = t;
						break;
					}
				}
			}
			else
				type = assembly.GetType(typeName);

			Form form = null;
			if (m_typeToForm.TryGetValue(type, out form))
			{
				return new KeyValuePair<Form, bool>(form, false);
			}

			form = (Form)Activator.CreateInstance(type, objConstructData);
			if (form != null)
			{
				m_typeToForm[type] = form;

				form.FormClosed += Form_FormClosed;
				form.Show();
			}

			return new KeyValuePair<Form, bool>(form, true);
		}

		private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
			var form = sender as Form;
			if (form != null)
			{
				form.FormClosed -= Form_FormClosed;
				m_typeToForm.Remove(form.GetType());
			}
		}
	}
}
