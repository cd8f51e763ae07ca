/*
 * A small form sets designer texts and then calls load_resources. The test checks that the title,
 * the label and the second list item are replaced, while the first list item stays as the designer
 * set it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UDPixel.Tests
{
	/// <summary>
	/// A small form of the tests' own; ResourceForm.resx is embedded under its full name.
	/// </summary>
	public class ResourceForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lText;
		public System.Windows.Forms.ListBox lBItems;

		public ResourceForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lText = new System.Windows.Forms.Label();
			this.lBItems = new System.Windows.Forms.ListBox();
			this.lText.Name = "lText";
			this.lText.Text = "designer label";
			this.lBItems.Items.AddRange(new object[] {
										"first",
										"designer item"});
			this.lBItems.Name = "lBItems";
			this.Controls.Add(this.lBItems);
			this.Controls.Add(this.lText);
			this.Name = "ResourceForm";
			this.Text = "designer title";
			ResourceLoading.ResourceLoader.load_resources(this);
		}
	}

	[Collection("Windows Forms")]
	public class ResourceLoaderTests : WindowsFormsTest
	{
		[Fact]
		public void LoadResourcesAppliesTheFormsTextAControlsTextAndAListItem()
		{
			ResourceForm form = new ResourceForm();
			Assert.Equal("Title from resources", form.Text);
			Assert.Equal("Label from resources", form.lText.Text);
			// Only the second item changes; "first" keeps its designer value.
			Assert.Equal(new object[] { "first", "Item from resources" }, form.lBItems.Items.Cast<object>());
		}
	}
}
