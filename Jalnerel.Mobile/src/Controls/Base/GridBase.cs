/*
 * Builds a grid of fixed height 63 with three columns: a 50-unit left column, a star column taking
 * the remaining width, and a 25-unit right column.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Base
{
    public class GridBase : Grid
    {

        public GridBase()
        {

            this.HeightRequest = 63;

            // Define some columns
            ColumnDefinitionCollection columnDefinitionCollection = new ColumnDefinitionCollection();
            columnDefinitionCollection.Add(new ColumnDefinition { Width = 50 });
            columnDefinitionCollection.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            columnDefinitionCollection.Add(new ColumnDefinition { Width = 25 });
            this.ColumnDefinitions = columnDefinitionCollection;

            // Rows sit flush with no gap between them.
            this.RowSpacing = 0;

        }

    }
}
