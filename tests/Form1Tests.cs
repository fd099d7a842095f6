/*
 * Drives Form1 as a user would, with its data folder and clipboard as they stand. Open starts or
 * restarts the window, and a timer closes every message box, so a test can tell what was shown.
 * Convert lays down the converted files and a saved place that most tests then start from. Each
 * test starts with no data files, because xUnit builds a new instance per test and the constructor
 * deletes them.
 */
namespace _430;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Form1's data folder is the folder of the running exe: here the tests' own output folder.
public class Form1Tests : IDisposable
{
    static readonly string Dir = Application.StartupPath;
    /// <summary>
    /// The sample download and the files written by conversion are read in this encoding when
    /// compared.
    /// </summary>
    static readonly Encoding Sjis = Encoding.GetEncoding("SHIFT_JIS");
    /// <summary>
    /// Message texts, in the order the timer closed them; tests clear it to ignore messages they
    /// don't check.
    /// </summary>
    readonly List<string> shown = new List<string>();
    Timer answering;
    Form1 form;

    /// <summary>
    /// File.Delete does nothing for a missing file, so the first test in a clean folder still
    /// starts. Without this, a conversion or saved place left by an earlier test would change the
    /// result.
    /// </summary>
    public Form1Tests()
    {
        foreach (var name in new[] { "KEN_ALL.CSV", "ken.csv", "cty.csv", "aza.csv", "Startpos.txt" })
            File.Delete(Path.Combine(Dir, name));
    }

    /// <summary>
    /// Stops the timer before the window goes, so no tick touches a disposed form.
    /// </summary>
    public void Dispose()
    {
        answering?.Dispose();
        form?.Dispose();
    }

    // Starts Form1 as the program does. From then on each message box is answered OK and its text kept in shown.
    void Open()
    {
        // Built only once per test, so later Open calls for a restart don't add a second timer
        // that would record each box twice.
        if (answering is null)
        {
            // A Windows Forms timer ticks through the message loop, which keeps running while a
            // modal box waits. So it can close boxes opened inside PerformClick, about every 50
            // ms.
            answering = new Timer { Interval = 50 };
            answering.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Keeps the private msgbox_text field when the modal form has one, otherwise
                    // its caption. Setting DialogResult then closes the modal form as if OK were
                    // pressed.
                    shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) ?? box.Text);
                    box.DialogResult = DialogResult.OK;
                }
            };
            answering.Start();
        }
        // The previous window is disposed first, so a second Open acts as a new start that reads
        // the saved files again.
        form?.Dispose();
        form = new Form1();
        form.Show();
    }

    // A new user's first run: the download placed, データの変換, then 終了.
    void Convert()
    {
        // File.Copy fails if the target exists; the constructor has already removed it.
        File.Copy(Path.Combine(Dir, "sample", "KEN_ALL.CSV"), Path.Combine(Dir, "KEN_ALL.CSV"));
        Open();
        form.mnuFileImport.PerformClick();
        // Exiting writes Startpos.txt, which the next Open reads back.
        form.mnufileExit.PerformClick();
        // Drops the conversion message so that later tests see only their own messages.
        shown.Clear();
    }

    /// <summary>
    /// The On* handlers are protected, so reflection calls them the way a real click or key press
    /// would.
    /// </summary>
    static void Raise(Control control, string method, EventArgs e) =>
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

    // A click in a list, which shows no message on the way.
    void Click(ListBox list, int index)
    {
        list.SelectedIndex = index;
        Raise(list, "OnClick", EventArgs.Empty);
        // Fails if the click opened any message box.
        Assert.Empty(shown);
    }

    static string[] Items(ListBox list) => list.Items.Cast<object>().Select(o => o.ToString()).ToArray();

    // The sample download as rows of code, prefecture, city and town.
    static string[][] Sample() => File.ReadAllLines(Path.Combine(Dir, "sample", "KEN_ALL.CSV"), Sjis)
        .Select(l => l.Replace("\"", "").Split(',')).Select(c => new[] { c[2], c[6], c[7], c[8] }).ToArray();

    /// <summary>
    /// Returns the result list after the click, footer line included.
    /// </summary>
    string[] Search(Button button, string input)
    {
        form.TextBox1.Text = input;
        button.PerformClick();
        return Items(form.ListBox3);
    }

    [Fact]
    public void Start_restores_the_saved_place_and_options()
    {
        Convert();
        // Lines one and two are the prefecture and city list positions. The next three equal the
        // prefecture, city and row counts of the sample (3, 5, 10). The last five are the states
        // of RadioButton1, 3, 5, 7 and 9; for example True, False, True, False, True checks 1, 4,
        // 5, 8 and 9.
        File.WriteAllText(Path.Combine(Dir, "Startpos.txt"), "2\r\n1\r\n3\r\n5\r\n10\r\nTrue\r\nFalse\r\nTrue\r\nFalse\r\nTrue\r\n");
        Open();
        Assert.Empty(shown);
        // After each name come the first and last line numbers of its cities in cty.csv, so 東京都
        // owns cities 4 to 5.
        Assert.Equal(new[] { "北海道\t1\t2", "青森県\t3\t3", "東京都\t4\t5" }, Items(form.ListBox1));
        Assert.Equal(2, form.ListBox1.SelectedIndex);
        // City numbers point to rows of aza.csv; 中央区 owns row 10 alone, which yields the one
        // result row below.
        Assert.Equal(new[] { "千代田区\t8\t9", "中央区\t10\t10" }, Items(form.ListBox2));
        Assert.Equal(1, form.ListBox2.SelectedIndex);
        Assert.Equal(new[] { "1030000 東京都 中央区 以下に掲載がない場合" }, Items(form.ListBox3));
        Assert.True(form.RadioButton1.Checked && form.Panel5.Visible && !form.Panel2.Visible);
        Assert.True(form.RadioButton4.Checked && form.RadioButton5.Checked && form.RadioButton8.Checked && form.RadioButton9.Checked);
    }

    [Fact]
    public void Start_without_data_shows_the_missing_file_and_opens()
    {
        Open();
        // With no converted lists the start shows exactly one message naming ken.csv, and the
        // window still opens.
        Assert.Contains("ken.csv", Assert.Single(shown));
        Assert.True(form.Visible);
    }

    [Fact]
    public void Prefecture_click_lists_its_cities_only()
    {
        Convert();
        Open();
        // GroupBy keeps the order in which prefectures first appear, so i matches ListBox1 only
        // while the sample is sorted as the list is.
        foreach (var prefecture in Sample().GroupBy(r => r[1]).Select((g, i) => (g, i)))
        {
            Click(form.ListBox1, prefecture.i);
            // Only the name before the first tab is compared; the row numbers after it are left
            // out.
            Assert.Equal(prefecture.g.Select(r => r[2]).Distinct(), Items(form.ListBox2).Select(c => c.Split('\t')[0]));
        }
    }

    [Fact]
    public void City_click_lists_its_towns()
    {
        Convert();
        Open();
        foreach (var prefecture in Sample().GroupBy(r => r[1]).Select((g, i) => (g, i)))
        {
            Click(form.ListBox1, prefecture.i);
            foreach (var city in prefecture.g.GroupBy(r => r[2]).Select((g, i) => (g, i)))
            {
                Click(form.ListBox2, city.i);
                // Each result row is code, prefecture, city and town joined by single spaces.
                Assert.Equal(city.g.Select(r => string.Join(" ", r)), Items(form.ListBox3));
            }
        }
    }

    [Fact]
    public void Number_search_takes_full_width_digits_and_hyphens()
    {
        Convert();
        Open();
        // The full-width input becomes 06000, and codes are matched from their start. The search
        // also empties the text box.
        Assert.Equal(new[] { "0600000 北海道 札幌市中央区 以下に掲載がない場合", "0600041 北海道 札幌市中央区 大通東", "0600042 北海道 札幌市中央区 大通西（１～１９丁目）", "＊＊＊＊  3 件 見つかりました　＊＊＊＊" },
            Search(form.Button2, "０６０－００"));
        Assert.Equal("", form.TextBox1.Text);
    }

    [Fact]
    public void Number_search_stops_at_1000_hits_and_asks_to_narrow()
    {
        Convert();
        // After conversion, aza.csv is replaced by 1001 equal rows, so the search for 100 matches
        // them all.
        File.WriteAllLines(Path.Combine(Dir, "aza.csv"), Enumerable.Repeat("\"1000000\",\"東京都\",\"千代田区\",\"以下に掲載がない場合\"", 1001), Sjis);
        Open();
        var found = Search(form.Button2, "100");
        Assert.Equal("件数が多いので絞り込んで再度検索して下さい。", Assert.Single(shown));
        // The list holds 1000 rows plus the footer, which counts 1000.
        Assert.Equal(1001, found.Length);
        Assert.Equal("＊＊＊＊  1000 件 見つかりました　＊＊＊＊", found.Last());
    }

    [Fact]
    public void Address_search_finds_rows_holding_the_input()
    {
        Convert();
        Open();
        // Two rows hold 北区 in the city, followed by a footer line.
        Assert.Equal(new[] { "0010000 北海道 札幌市北区 以下に掲載がない場合", "0010010 北海道 札幌市北区 北十条西（１～４丁目）", "＊＊＊＊  2 件 見つかりました　＊＊＊＊" },
            Search(form.Button3, "北区"));
    }

    [Fact]
    public void Empty_input_leaves_the_list_unchanged()
    {
        Convert();
        Open();
        // Both buttons are expected to ignore empty input without a message.
        var before = Items(form.ListBox3);
        Assert.Equal(before, Search(form.Button2, ""));
        Assert.Equal(before, Search(form.Button3, ""));
        Assert.Empty(shown);
    }

    [Fact]
    public void Enter_searches_digits_by_number_and_the_rest_by_address()
    {
        Convert();
        Open();
        string[] Enter(string input)
        {
            form.TextBox1.Text = input;
            // The carriage return is the Enter key.
            Raise(form.TextBox1, "OnKeyPress", new KeyPressEventArgs('\r'));
            return Items(form.ListBox3);
        }
        // 0600000 contains 0000 but gives no hit, since numbers match from the start of the code.
        Assert.Equal(new[] { "＊＊＊＊  0 件 見つかりました　＊＊＊＊" }, Enter("0000"));
        // Full-width digits still count as a number: two hits for 001 plus the footer.
        Assert.Equal(3, Enter("００１").Length);
        Assert.Equal(3, Enter("北区").Length);
    }

    [Fact]
    public void Copy_puts_the_selected_row_on_the_clipboard()
    {
        Convert();
        Open();
        // A known text shows whether the copy with nothing selected wrote anything.
        Clipboard.SetText("before");
        form.ListBox3.ClearSelected();
        form.Button1.PerformClick();
        Assert.Equal("before", Clipboard.GetText());
        form.ListBox3.SelectedIndex = 0;
        form.Button1.PerformClick();
        // With the options Convert's exit saved, the copy is city and town with a space, with no
        // code and no prefecture.
        Assert.Equal("札幌市中央区 以下に掲載がない場合", Clipboard.GetText());
    }

    [Fact]
    public void Copy_options_shape_the_code_and_the_address()
    {
        Convert();
        Open();
        // Selects 東京都, 千代田区 and the row 1020072 飯田橋.
        Click(form.ListBox1, 2);
        Click(form.ListBox2, 0);
        form.ListBox3.SelectedIndex = 1;
        var cases = new (RadioButton mode, RadioButton first, RadioButton second, string copied)[]
        {
            (form.RadioButton1, form.RadioButton10, form.RadioButton8, "102-0072"),
            (form.RadioButton1, form.RadioButton10, form.RadioButton7, "1020072"),
            (form.RadioButton1, form.RadioButton9, form.RadioButton8, "１０２－００７２"),
            (form.RadioButton1, form.RadioButton9, form.RadioButton7, "１０２００７２"),
            (form.RadioButton2, form.RadioButton3, form.RadioButton5, "千代田区 飯田橋"),
            (form.RadioButton2, form.RadioButton4, form.RadioButton5, "東京都 千代田区 飯田橋"),
            (form.RadioButton2, form.RadioButton3, form.RadioButton6, "千代田区飯田橋"),
            (form.RadioButton2, form.RadioButton4, form.RadioButton6, "東京都千代田区飯田橋"),
        };
        foreach (var c in cases)
        {
            // Checking a radio button unchecks its partner in the same group, so each case sets
            // only the three that it needs.
            c.mode.Checked = c.first.Checked = c.second.Checked = true;
            form.Button1.PerformClick();
            Assert.Equal(c.copied, Clipboard.GetText());
        }
    }

    [Fact]
    public void Number_and_address_switch_shows_the_matching_options()
    {
        Convert();
        Open();
        form.RadioButton1.Checked = true;
        // Panel5 holds the code options and Panel2 the address options.
        Assert.True(form.Panel5.Visible && !form.Panel2.Visible);
        form.RadioButton2.Checked = true;
        Assert.True(form.Panel2.Visible && !form.Panel5.Visible);
    }

    [Fact]
    public void Conversion_writes_the_three_lists_and_fills_the_window()
    {
        File.Copy(Path.Combine(Dir, "sample", "KEN_ALL.CSV"), Path.Combine(Dir, "KEN_ALL.CSV"));
        Open();
        // Drops the start message about the missing ken.csv.
        shown.Clear();
        form.mnuFileImport.PerformClick();
        Assert.Contains("KEN_ALL.CSV", Assert.Single(shown));
        Assert.Equal(new[] { "\"北海道\",1,2", "\"青森県\",3,3", "\"東京都\",4,5" }, File.ReadAllLines(Path.Combine(Dir, "ken.csv"), Sjis));
        Assert.Equal(5, File.ReadAllLines(Path.Combine(Dir, "cty.csv"), Sjis).Length);
        // aza.csv keeps the code, prefecture, city and town of each row, each quoted.
        Assert.Equal(Sample().Select(r => "\"" + string.Join("\",\"", r) + "\""), File.ReadAllLines(Path.Combine(Dir, "aza.csv"), Sjis));
        Assert.Equal(3, form.ListBox1.Items.Count);
        // After conversion the first prefecture is shown, with the rows 1–4 and 5–6 of its cities.
        Assert.Equal(new[] { "札幌市中央区\t1\t4", "札幌市北区\t5\t6" }, Items(form.ListBox2));
        Assert.Equal(4, form.ListBox3.Items.Count);
        form.mnuHelpJyoho.PerformClick();
        Assert.Contains("市郡町村データ数＝5", shown.Last());
    }

    [Fact]
    public void Conversion_without_the_download_says_so_and_changes_nothing()
    {
        Convert();
        File.Delete(Path.Combine(Dir, "KEN_ALL.CSV"));
        Open();
        form.mnuFileImport.PerformClick();
        // The message names the full path in the program folder.
        Assert.Equal("ファイル[" + Dir + "\\KEN_ALL.CSV]は存在しません。", shown.Last());
        Assert.Equal(3, form.ListBox1.Items.Count);
        // The earlier lists stay, both on screen and on disk.
        Assert.True(File.Exists(Path.Combine(Dir, "ken.csv")));
    }

    [Fact]
    public void Exit_saves_the_place_and_options_for_the_next_start()
    {
        Convert();
        Open();
        Click(form.ListBox1, 2);
        Click(form.ListBox2, 1);
        // Three patterns give each option its own code: any two options swapped show.
        foreach (var saved in new[] { "TFTFT", "FTTFF", "FFFTT" })
        {
            // For each position, T checks the button in options and F its partner in others.
            RadioButton[] options = { form.RadioButton1, form.RadioButton3, form.RadioButton5, form.RadioButton7, form.RadioButton9 };
            RadioButton[] others = { form.RadioButton2, form.RadioButton4, form.RadioButton6, form.RadioButton8, form.RadioButton10 };
            for (int i = 0; i < options.Length; i++)
                (saved[i] == 'T' ? options[i] : others[i]).Checked = true;
            form.mnufileExit.PerformClick();
            // Saved are the list positions 2 and 1, the counts 3, 5 and 10, and then True or False
            // for each of the five buttons.
            Assert.Equal(new[] { "2", "1", "3", "5", "10" }.Concat(saved.Select(c => c == 'T' ? "True" : "False")), File.ReadAllLines(Path.Combine(Dir, "Startpos.txt")));
            // Restarting reads the saved place and options back.
            Open();
            Assert.Equal((2, 1), (form.ListBox1.SelectedIndex, form.ListBox2.SelectedIndex));
            Assert.Equal(saved, string.Concat(new[] { form.RadioButton1, form.RadioButton3, form.RadioButton5, form.RadioButton7, form.RadioButton9 }.Select(r => r.Checked ? 'T' : 'F')));
        }
    }

    [Fact]
    public void Data_information_shows_the_date_and_the_three_counts()
    {
        Convert();
        Open();
        form.mnuHelpJyoho.PerformClick();
        // The first lines are the last write date of ken.csv and the three counts, each ending in
        // a line feed.
        Assert.StartsWith("最新データ更新日＝" + File.GetLastWriteTime(Path.Combine(Dir, "ken.csv")).ToLongDateString() + "\n都道府県データ数＝3\n市郡町村データ数＝5\n全郵便番号データ＝10\n", Assert.Single(shown));
    }

    [Fact]
    public void Usage_help_file_stands_in_the_program_folder()
    {
        // readme.txt must be copied beside the program and name the conversion menu.
        Assert.Contains("データの変換", File.ReadAllText(Path.Combine(Dir, "readme.txt")));
    }
}
