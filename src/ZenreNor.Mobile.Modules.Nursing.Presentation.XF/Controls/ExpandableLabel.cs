/*
 * Shows text cut to an estimated number of rows, with a button beneath it that swaps in a
 * full-text label. Each change to Text, InitialMaxLines or MaxCharacters calls UpdateVisibility.
 * It treats MaxCharacters as characters per row and InitialMaxLines as the row budget, truncates
 * through TruncateTextByRows, and shows the button only when something was cut. Pressing the
 * button runs ShowAllText, which sets IsShowingAllText and replaces the grid with a single label.
 * After that, updates copy Text unchanged into that label.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using System.Text;
using Xamarin.Forms;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;
using Button = ZenreNor.Mobile.Core.XF.Presentation.Controls.Button;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Controls;

public class ExpandableLabel : ContentView
{
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text), 
            typeof(string), 
            typeof(ExpandableLabel), 
            null, 
            BindingMode.TwoWay, 
            null, 
            (b, o, n) => ((ExpandableLabel)b).UpdateVisibility()
            );

    public static readonly BindableProperty InitialMaxLinesProperty = 
        BindableProperty.Create(
            nameof(InitialMaxLines), 
            typeof(int), 
            typeof(ExpandableLabel), 
            null, 
            BindingMode.TwoWay, 
            null, 
            (b, o, n) => ((ExpandableLabel)b).UpdateVisibility()
            );

    public static readonly BindableProperty MaxCharactersProperty =
        BindableProperty.Create(
            nameof(MaxCharacters),
            typeof(int),
            typeof(ExpandableLabel),
            null,
            BindingMode.TwoWay,
            null,
            (b, o, n) => ((ExpandableLabel)b).UpdateVisibility()
            );

    public string Text
    {
        get { return (string)GetValue(TextProperty); }
        set { SetValue(TextProperty, value); }
    }

    public int InitialMaxLines
    {
        get { return (int)GetValue(InitialMaxLinesProperty); }
        set { SetValue(InitialMaxLinesProperty, value); }
    }

    public int MaxCharacters
    {
        get { return (int)GetValue(MaxCharactersProperty); }
        set { SetValue(MaxCharactersProperty, value); }
    }

    /// <summary>
    /// Set only by ShowAllText and never cleared, so an instance stays expanded once the button is
    /// pressed.
    /// </summary>
    public bool IsShowingAllText { get; private set; }

    private Grid _grid;
    private Label _label;
    private Button _button;

    /// <summary>
    /// Resolved through the service locator on each access; used once, for the button caption.
    /// </summary>
    private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

    public ExpandableLabel()
    {
        Content = _grid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
        };

        _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
        _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

        _label = new Label();
        _button = new Button
        {
            Text = ResourceService.GetResource("Application", "ShowAll"),
            Command = new Command(obj => ShowAllText()),
            IsVisible = false
        };

        // The label fills the star row across both columns, while the button sits in the
        // auto-height row under column 0 only, so it gets half the width.
        _grid.Children.Add(_label, 0, 0);
        Grid.SetColumnSpan(_label, 2);
        _grid.Children.Add(_button, 0, 1);
    }

    private void UpdateVisibility()
    {
        // Once expanded, _label refers to the replacement label from ShowAllText, so the full text
        // is copied in with no truncation.
        if (IsShowingAllText) { _label.Text = Text; return; }
        if (string.IsNullOrEmpty(Text)) { _label.Text = Text; _button.IsVisible = false; return; }
        // With no per-row width the text can't be measured, so the label and button keep whatever
        // they showed before.
        if (MaxCharacters <= 0) { return; }

        var (truncatedText, isTruncated) = TruncateTextByRows(Text, MaxCharacters, InitialMaxLines);
        _label.Text = truncatedText;

        if (isTruncated)
        {
            _button.IsVisible = true;
        }
        else
        {
            _button.IsVisible = false;
        }
    }

    private (string, bool) TruncateTextByRows(string text, int charactersPerRow, int totalRows)
    {
        // Blank lines give zero rows in the ceiling below, so they use none of the row budget.
        string[] lines = text.Split(new[] { "\r\n", "\n", "\r" }, System.StringSplitOptions.None);
        int currentRowCount = 0;
        StringBuilder result = new StringBuilder();
        bool isTruncated = false;

        foreach (var line in lines)
        {
            // Rows this line wraps to, rounded up: with 10 characters per row, 15 characters take
            // 2 rows.
            int lineRows = (int)System.Math.Ceiling((double)line.Length / charactersPerRow);

            if (currentRowCount + lineRows <= totalRows)
            {
                result.AppendLine(line);
                currentRowCount += lineRows;
            }
            else
            {
                // Keeps only the rows left. Example: 10 per row with a budget of 3, a first line
                // of 15 characters uses 2 rows. A second line of 25 characters needs 3 rows, and
                // 2+3 exceeds 3, so 1*10 = 10 characters plus "..." are kept.
                int charsToTake = (totalRows - currentRowCount) * charactersPerRow;
                result.AppendLine(line.Substring(0, charsToTake) + "...");
                isTruncated = true;
                break;
            }
        }

        // TrimEnd drops the newline that AppendLine adds after the last kept line.
        return (result.ToString().TrimEnd(), isTruncated);
    }

    private void ShowAllText()
    {
        IsShowingAllText = true;
        // Replaces the grid, which drops the button, and repoints _label so later updates reach
        // the new label.
        Content = _label = new Label { Text = Text };
    }
}
