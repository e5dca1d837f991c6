/*
 * Shows text one word at a time: text from a PDF, a plain text file, a .docx document or the text
 * box is split into a shared word list, and a DispatcherTimer shows one word per tick in label0.
 * The open and page-selection handlers replace wordList, reset the index i and stop a running
 * timer, while the tick handler advances i and stops at the end of the list. For PDFs, getText
 * fills wordPageList and PagesComboBox in step, so a combo box index picks the matching page text.
 * The speed slider sets the tick interval to 1010 minus its value in milliseconds, and the font
 * controls style the label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Novacode;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Null until the first Start click, which is why Stop and the speed slider wrap their use
        /// of it in try blocks.
        /// </summary>
        DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Words in reading order; splitting can leave empty entries, which the tick handler
        /// removes.
        /// </summary>
        List<string> wordList = new List<string>();
        /// <summary>
        /// Raw text of each PDF page: entry k holds page k+1 and matches combo box index k.
        /// </summary>
        List<string> wordPageList = new List<string>();
        /// <summary>
        /// Index of the next word to show; Stop leaves it alone so Start resumes mid-list, while
        /// open, clear, page selection and reaching the end set it back to 0.
        /// </summary>
        int i = 0;
        public MainWindow()
        {
            InitializeComponent();
     
        }

        /// <summary>
        /// Puts keyboard focus on Open, and the handlers then move focus through Start and Stop in
        /// turn.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            label0.MaxHeight = 150;
            openButton.Focus();
        }
        //open button
        private void openButton_Click(object sender, RoutedEventArgs e)
        {
            // Resetting i and the page list first keeps indexes and pages from an earlier PDF out
            // of the new load.
            i = 0;
            wordPageList.Clear();
            //check to see if timer is enabled
            if (dispatcherTimer != null)
            {
                if (dispatcherTimer.IsEnabled)
                {
                    dispatcherTimer.Stop();
                }
            }
            //clear the combo box items
            if (!PagesComboBox.Items.IsEmpty)
            {
                PagesComboBox.Items.Clear();
            }

            //clear the wordlist
            wordList.Clear();

            //open file dialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // FilterIndex is 1-based in this order: 2 picks the text reader, 3 the Word reader,
            // and both 1 (PDF) and 4 (All) go to the PDF reader.
            openFileDialog.Filter =
            "PDF | *.pdf| Text | *.txt| MS Word|*.docx| All | *.*";
            if (openFileDialog.ShowDialog() == true)
            {
                if (openFileDialog.FilterIndex == 2)
                {
                    //"text"
                    textFile(openFileDialog.FileName);
                }
                else if (openFileDialog.FilterIndex == 3)
                {
                    //"Word"
                    docxfile(openFileDialog.FileName);
                }
                else//"pdf"
                {
                    // If reading throws, for example on a non-PDF file chosen under All, the error
                    // is swallowed and wordList stays empty, so a later Start shows the no text
                    // message.
                    try
                    {
                        //reads the pdf and splits the text into words
                        StringBuilder currentText = getText(openFileDialog.FileName);
                        wordList = currentText.ToString().Split(' ', '.', ',', '\n', '\r').ToList();
                    }
                    catch
                    {
                    }

                }
            }


            openedfilelabel.Content = openFileDialog.FileName;
            Start.Focus();
        }


        #region filereaders
        private void textFile(string file_path)
        {
            wordList.Clear();
            // The whole file is read as one string; the split below leaves an empty entry wherever
            // separators meet, so "a, b" becomes "a", "", "b".
            StreamReader streamReader = new StreamReader(file_path);
            string temp = streamReader.ReadToEnd();
            streamReader.Close();
            //reformat it and store it into a list
            wordList = temp.Split(' ', '.', ',', '\n', '\r').ToList();
        }

        private void docxfile(string file_path)
        {
            // Only the document's full text is used; no page list is built, so the page combo box
            // stays empty for Word files.
            DocX doc = DocX.Load(file_path);
            string temp = doc.Text;
            //reformat it and store it into a list
            wordList = temp.Split(' ', '.', ',', '\n', '\r').ToList();
        }

        /// <summary>
        /// Builds the full text of a PDF and, page by page, one wordPageList entry and one combo
        /// box item; pages are 1-based, so page 3 lands at list and combo box index 2.
        /// </summary>
        private StringBuilder getText(string file_path)
        {
            //Get the text
            StringBuilder text = new StringBuilder();
            PdfReader objectPdfReader = new PdfReader(file_path);
            PagesComboBox.Items.Clear();
            for (int page = 1; page <= objectPdfReader.NumberOfPages; page++)
            {
                // Each page's text is extracted twice: once for the combined text and once for the
                // per-page list.
                text.AppendLine(PdfTextExtractor.GetTextFromPage(objectPdfReader, page));//appends the pdf
                string temp = PdfTextExtractor.GetTextFromPage(objectPdfReader, page);

                //store the text for pages selection
                wordPageList.Add(temp);

                PagesComboBox.Items.Add(page); //adding pages for future reading assignment
            }

            return text;
        }
        #endregion

        //Start button
        //prepares for the timer
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            // A new timer is built only when none is running, so repeated Start clicks do not
            // stack timers.
            if (dispatcherTimer == null || !dispatcherTimer.IsEnabled)
            {
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += dispatcherTimer_Tick;
                // At the default slider value of 500 a word shows for 510 ms; at the maximum of
                // 1000 it shows for 10 ms.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, (int)(1010 - SpeedSlider.Value));
                dispatcherTimer.Start();
                Stop.Focus();
            }
        }

        /// <summary>
        /// the timer itself to speed up the words
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {          
            // Empty entries from splitting are dropped here, so they never take up a tick.
            wordList.RemoveAll(item => item == "");
            wordList.RemoveAll(item => item == ".");
            //so the library will not crash
            if (wordList.Count > 0)
            {
                RedLetter syllable = new RedLetter();
                // The syllable count decides where the word sits in the line built by
                // stringProcessing.
                int count = syllable.SyllableCount(wordList[i]);

                if (wordList[i].Length > 2)
                {
                    label0.Content =
                        stringProcessing(wordList[i],count);
                    // Words longer than four letters get 200 ms more, so at slider 500 that is 710
                    // ms; this longer interval also applies to the three- and four-letter words
                    // that follow, until a two-letter word or the slider sets the base interval
                    // again.
                    if (wordList[i].Length > 4)
                    {
                        dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1010 - (int)SpeedSlider.Value + 200);
                    }
                }
                if (wordList[i].Length == 2)
                {
                    dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1010 - (int)SpeedSlider.Value);
                    label0.Content =
                        stringProcessing(wordList[i], count);
                }

                // A single character blanks the label for one tick instead of showing.
                if (wordList[i].Length == 1)
                {
                    label0.Content = null;
                }

                i++;
                // At the end the timer stops and i returns to 0, so the next Start replays the
                // list from the top.
                if (i == wordList.Count)
                {
                    dispatcherTimer.Stop();
                    i = 0;
                }
            }
            else
            {
                dispatcherTimer.Stop();
                MessageBox.Show("no text");
            }
        }
        #region events

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dispatcherTimer.Stop();
                Start.Focus();
            }
            catch
            {
                //the timer has not been started yet
            }
        }      

        private void fontComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            label0.FontFamily = (FontFamily)fontComboBox.SelectedItem;
        }

        private void FontSizeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            label0.FontSize = FontSizeSlider.Value;
            // The ".00" format shows two decimals, for example 20.00.
            fontsizelabel.Content = label0.FontSize.ToString(".00");
        }

        private void fontComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            fontComboBox.SelectedIndex = 0;
            label0.FontFamily = (FontFamily)fontComboBox.SelectedItem;
        }
        private void FontSizeSlider_Loaded(object sender, RoutedEventArgs e)
        {
            FontSizeSlider.Maximum = 100;
            FontSizeSlider.Minimum = 4;
            FontSizeSlider.Width = 100;
            FontSizeSlider.Value = 20;
            FontSizeSlider.IsSnapToTickEnabled = true;
            FontSizeSlider.TickFrequency = 1;
            label0.FontSize = 20;
        }
        private void SpeedSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // The slider snaps in steps of 50 between 10 and 1000, which the 1010 formula turns
            // into intervals from 1000 ms down to 10 ms.
            SpeedSlider.Minimum = 10;
            SpeedSlider.Maximum = 1000;
            SpeedSlider.Value = 500;
            SpeedSlider.IsSnapToTickEnabled = true;
            SpeedSlider.TickFrequency = 50;
        }

        private void SpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                speedlabel.Content = SpeedSlider.Value.ToString(".00");
                // Changes the running timer's interval at once; a timer that Start builds later
                // reads the slider again.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, (1010 - (int)SpeedSlider.Value));
            }
            catch{
                //the timer has not been created yet
            }
        }

        private void ClearMemory_Click(object sender, RoutedEventArgs e)
        {
            i = 0;
            wordList.Clear();
            // The page list is cleared before the combo box items, so if clearing raises a
            // selection change, that handler's Count check finds no pages and does nothing.
            wordPageList.Clear();
            PagesComboBox.Items.Clear();
            label0.Content = null;
        }

        private void textbox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads the text box contents as the word list; if words are already loaded the
            // user must confirm with OK, and only that path resets i.
            if (e.Key == Key.Return)//changed text
            {
                if (wordList.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show("would you like to read the pasted text instead?", "", MessageBoxButton.OKCancel);
                    if (result == MessageBoxResult.OK)
                    {
                        wordList.Clear();
                        i = 0;
                        wordList = textbox1.Text.Split(' ', '.', ',', '\n', '\r').ToList();
                    }
                    else
                    {
                        //do nothing
                    }
                }
                else
                {
                    wordList = textbox1.Text.Split(' ', '.', ',', '\n', '\r').ToList();
                }
            }
        }

        private void PagesComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            PagesComboBox.SelectedIndex = 0;//sets the default content for the combo box
        }

        private void PagesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This check stops selection changes from indexing the page list when no PDF pages are
            // loaded.
            if (wordPageList.Count > 0)
            {
                i = 0;
                if (dispatcherTimer != null)
                {
                    if (dispatcherTimer.IsEnabled)
                    {
                        dispatcherTimer.Stop();
                    }
                }
                wordList.Clear();
                // Combo box index k maps to wordPageList[k], the text of page k+1, and reading
                // restarts at its first word.
                wordList = wordPageList[PagesComboBox.SelectedIndex].Split(' ', '.', ',', '\n', '\r').ToList();
            }      
        }
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Window aboutWindow = new Window();
            Label claim = new Label();
            claim.Content = "openPDFspeedreader\nCopyright (c) 2014 Alex Sample " +
                "\nunder GNU GPL v3 license " +
                "\nI am not very certain about the legal issues. Please feel free to contact me to comment/suggest" +
                "\non these terms as well as features at author@mail.example";
            StackPanel combinedStackP = new StackPanel();
            combinedStackP.Children.Add(claim);
            aboutWindow.Title = "About";

            // The icon comes from the application resources through a pack URI; the window is
            // modeless and sizes itself to the label.
            BitmapImage bitmap1 = new BitmapImage(new Uri("pack://application:,,,/icon.ico"));
            aboutWindow.Icon = bitmap1;

            aboutWindow.SizeToContent = SizeToContent.WidthAndHeight;

            aboutWindow.Content = combinedStackP;

            aboutWindow.Show();
        }

        private void countSyllableButton_Click(object sender, RoutedEventArgs e)
        {
            RedLetter syllable = new RedLetter();
            // Counts the syllables in the whole text box, not in a single word.
            MessageBox.Show(syllable.SyllableCount(textbox1.Text).ToString());
        }
        /// <summary>
        /// places the word in a line of at least 100 characters,
        /// starting at the middle shifted left by the syllable count
        /// </summary>
        private String stringProcessing(String word, int index)
        {
            // The line is at least 100 characters and at least the word length plus 50, so a word
            // that starts at column 50 or earlier always fits; a 7-letter word with 2 syllables
            // gets a 100-character line with the word starting at column 48.
            Char[] filler = new char[Math.Max(100, word.Length + 50)];
            for (int i = 0; i < filler.Length;i++)
            {
                filler[i] = ' ';
            }

            int halflength = Math.Max(0, 50 - index);
            for (int i = 0; i < word.Length; i++)
            {
                filler[i + halflength] = word[i];
            }

            return new String(filler);

        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
