/*
 * Hosts an IronRuby engine in a WPF window with a WinForms syntax-highlighting editor and a
 * rich-text console. initRuby creates the engine and the one shared scope, sets up highlighting,
 * hands the engine's output writer the consoleQueue and starts consoleListener on its own thread.
 * Script output, echoed commands, results and errors all end up as coloured paragraphs in
 * consoleQueue, and the listener moves them into the console on the UI thread every 100 ms.
 * closeRuby signals the static event, waits for that thread and drops the engine. initRuby must
 * run before any script call: until then the engine is null, and every call only reports an error.
 */
using System;
using System.Threading;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using Microsoft.Scripting.Hosting;
using IronRuby;
using Microsoft.Scripting;
using RubyScripting.SyntaxHighlighting;
using System.Collections.Generic;
using System.Windows.Threading;
using Microsoft.Win32;

namespace RubyScripting.NetRubyConsole
{
    public partial class RubyConsole : System.Windows.Window
    {
        private ScriptEngine engine;
        /// <summary>
        /// Every RunScript executes in this one scope, so methods and locals defined by one command
        /// stay visible to later ones. setVariable and getVariable use the runtime globals instead
        /// and only check that this is non-null.
        /// </summary>
        private ScriptScope scope;
        private MemoryStream consoleStream;
        private StreamReader consoleReader;
        /// <summary>
        /// Thread running consoleListener; non-null from initRuby until closeRuby. Its IsBackground
        /// is never set, so as a foreground thread it keeps the process alive until closeRuby stops
        /// it.
        /// </summary>
        private Thread consoleRunner;
        /// <summary>
        /// Set by every editor text change and cleared after a load or a successful save;
        /// save_Click does nothing while this is false.
        /// </summary>
        private bool scriptChanged;

        /// <summary>
        /// Names added through addMenuName; FindAndLoadRubyScripts copies whatever is here into the
        /// preloadedScripts list after loading the script folder.
        /// </summary>
        private List<string> menu_names = new List<string>();

        /// <summary>
        /// Manual-reset stop signal for consoleListener. It is static, so Set stops the listener of
        /// every RubyConsole instance. closeRuby resets it after the thread exits, so that a thread
        /// started by a later initRuby is not stopped at once.
        /// </summary>
        private static System.Threading.EventWaitHandle m_ewAbortConsoleRuner = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset);
        public ScriptEngine rubyEngine
        {
            get
            {
                return engine;
            }
        }
        public string getMainMenuName()
        {
            return LocMenuName.Text;
        }
        public string getSubMenuName()
        {
            return LocSubMenuName.Text;
        }
        /// <summary>
        /// Finalizer runs closeRuby, so a listener thread that is still running is signalled and
        /// waited for before the engine references are dropped.
        /// </summary>
        ~RubyConsole()
        {
            closeRuby();
        }

        public void addMenuName(string menu_name)
        {
            menu_names.Add(menu_name);
        }

        /// <summary>
        /// menu_name is spliced in verbatim, without quotes, so the caller must pass a valid Ruby
        /// expression. For example, the argument "\"Export\"" yields MenuHandlers.run("Export").
        /// The run is not silent and triggers the TCad cleanup afterwards.
        /// </summary>
        public void runMenu(string menu_name)
        {
            RunScript("MenuHandlers.run(" + menu_name + ")", false, true);

            return;
        }

        public List<string> getMenuNames
        {
            get { return menu_names; }
        }

        /// <summary>
        /// Order matters: the engine and scope must exist before output is redirected, and the
        /// listener starts last, so nothing it drains can come from a half-built engine.
        /// </summary>
        public void initRuby()
        {
            engine = Ruby.CreateEngine();
            scope = engine.CreateScope();
            SyntaxHighlightingTextBox textbox = (SyntaxHighlightingTextBox)host.Child;
            // Characters that end a word for the highlighter. With '(' and ')' in the set,
            // "puts(x)" splits so that puts still matches as a whole word.
            textbox.Seperators.Add(' ');
            textbox.Seperators.Add('\r');
            textbox.Seperators.Add('\n');
            textbox.Seperators.Add('\t');
            textbox.Seperators.Add(',');
            textbox.Seperators.Add('.');
            textbox.Seperators.Add('-');
            textbox.Seperators.Add('+');
            textbox.Seperators.Add('(');
            textbox.Seperators.Add(')');
            textbox.WordWrap = false;
            textbox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            textbox.FilterAutoComplete = false;
            // Quote descriptors colour everything from an opening quote to the matching closing
            // quote red, for both double- and single-quoted Ruby strings.
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("\"", "\"", System.Drawing.Color.Red, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("'", "'", System.Drawing.Color.Red, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            // Ruby reserved words, each matched as a whole word and shown in blue.
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("alias", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("and", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("BEGIN", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("begin", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("break", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("case", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("class", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("def", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("defined?", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("do", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("else", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("elsif", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("END", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("end", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("ensure", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("false", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("for", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("if", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("in", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("module", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("next", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("nil", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("not", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("or", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("redo", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("rescue", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("retry", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("return", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("self", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("super", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("then", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("true", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("undef", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("unless", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("until", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("when", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("while", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("yield", System.Drawing.Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // require is grey, '#' colours the rest of its row green as a comment, and puts is
            // magenta.
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("require", System.Drawing.Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("#", System.Drawing.Color.Green, null, DescriptorType.RowToEnd, DescriptorRecognition.StartsWith, true));
            textbox.HighlightDescriptors.Add(new HighlightDescriptor("puts", System.Drawing.Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, false));

            consoleStream = new MemoryStream();

            consoleWriter textWriter = new consoleWriter(consoleQueue);
            // Ruby standard output is redirected both as a stream and as a TextWriter to the
            // writer built on consoleQueue, so puts output reaches the console through the same
            // queue as results.
            rubyEngine.Runtime.IO.SetOutput(new TextWriterStream(textWriter), textWriter);
            consoleReader = new StreamReader(consoleStream);
            consoleRunner = new Thread(consoleListener);
            consoleRunner.Start();
        }
        /// <summary>
        /// Signals the listener, then polls every 100 ms until the thread has ended before
        /// resetting the event. A second call finds consoleRunner null and skips the wait; it only
        /// clears fields again.
        /// </summary>
        public void closeRuby()
        {
            try
            {
                if (consoleRunner != null)
                {
                    m_ewAbortConsoleRuner.Set();
                    while(consoleRunner.IsAlive)
                    {
                        Thread.Sleep(100);
                    }
                    m_ewAbortConsoleRuner.Reset();
                }
            }
            catch (ThreadAbortException)
            {
            }
            // After this, rubyEngine is null, so every later script or variable call only enqueues
            // an error. Nothing drains that error until initRuby starts a new listener.
            consoleRunner = null;
            consoleReader = null;
            scope = null;
            engine = null;
            GC.Collect();
        }
        /// <summary>
        /// Writes to the runtime globals, which all scopes of this engine share. Without an engine
        /// or scope, an error paragraph is queued instead and nothing is stored.
        /// </summary>
        public void setVariable(string name, Object value)
        {
            if (rubyEngine != null && scope != null)
            {
                rubyEngine.Runtime.Globals.SetVariable(name, value);
            }
            else
            {
                WriteError("RubyConsole.setVariable: scope undefined");
            }
            return;
        }
        /// <summary>
        /// Returns null when the engine or scope is missing. load_Click calls ToString on the
        /// result, so TCRubyScriptsLastFolder must hold a value before the Load button is used.
        /// </summary>
        public Object getVariable(string name)
        {
            Object value = null;
            if (rubyEngine != null && scope != null)
            {
                value = rubyEngine.Runtime.Globals.GetVariable(name);
            }
            else
            {
                WriteError("RubyConsole.getVariable: scope undefined");
            }
            return value;
        }
        /// <summary>
        /// Rebuilds Ruby's load path ($:) from scratch, so repeated calls do not pile up entries.
        /// For example, engineScriptsFolder "C:\Tools" becomes "C:/Tools/RubyEngine" inside
        /// $:.push('...'). A folder name containing a single quote would break that literal.
        /// </summary>
        public void ClearAndSetRubyIncludePathes(String engineScriptsFolder, String scriptsFolder)
        {
            RunScript("$:.clear", true);
            string path_2_eng_scripts = engineScriptsFolder + "\\RubyEngine";
            path_2_eng_scripts = path_2_eng_scripts.Replace('\\', '/');
            String tmp = "$:.push('";
            tmp += path_2_eng_scripts;
            tmp += "')";
            RunScript(tmp, true);
            string path_2_scripts = scriptsFolder + "\\RubyScripts";
            path_2_scripts = path_2_scripts.Replace('\\', '/');
            tmp = "$:.push('";
            tmp += path_2_scripts;
            tmp += "')";
            RunScript(tmp, true);
        }
        /// <summary>
        /// An exact "cls" or "clear" clears the console and returns early, skipping the GC and
        /// cleanup. Any other text runs in the shared scope, and a non-null result is queued in
        /// green unless silent. Every exception is caught and queued in red. A full collection
        /// follows every run.
        /// </summary>
        public void RunScript(string script, bool silent = false, bool bCleanUp = false)
        {
            try
            {
                if (script == "cls" || script == "clear")
                {
                    // Unlike the other output, this touches Blocks directly, so it works only
                    // because RunScript is called from UI event handlers.
                    console.Document.Blocks.Clear();
                    return;
                }
                else
                {
                    // A null result, such as Ruby nil, prints nothing even when silent is false.
                    Object answer = this.rubyEngine.Execute(script, this.scope);
                    if (answer != null && !silent)
                    {
                        this.WriteResponce(answer.ToString());
                    }
                }
            }
            catch (SyntaxErrorException ex)
            {
                this.WriteError(ex.Message + " (Line " + ex.Line + ")");
            }
            catch (Exception ex)
            {
                this.WriteError(ex.Message);
            }
            GC.Collect();
            GC.WaitForFullGCComplete();
            GC.WaitForPendingFinalizers();
            if(bCleanUp)
            {
                // The cleanup call is silent and passes bCleanUp false, so it recurses only once.
                // Its errors are still queued in red.
                RunScript("Object::TCad::GetTcModule().CleanUp(1)", true);
                GC.Collect();
                GC.WaitForFullGCComplete();
                GC.WaitForPendingFinalizers();
            }
        }
        private byte[] consoleBuffer = new byte[1024];
        /// <summary>
        /// Paragraphs waiting to be shown. The Write methods and the engine's output writer add to
        /// it, and only the UI-thread drains posted by consoleListener remove entries.
        /// </summary>
        private Queue<Paragraph> consoleQueue = new Queue<Paragraph>();
        /// <summary>
        /// Each pass posts a drain of the queue to the UI thread and then sleeps 100 ms. Because
        /// the abort flag is checked after every pass, shutdown takes roughly 100 ms at most.
        /// </summary>
        private void consoleListener()
        {
            bool isContinue = true;
            bool isAbort = false;
            while (isContinue)
            {
                try
                {
                    // consoleQueue is filled on the UI thread and Blocks may only be touched
                    // there, so the whole drain is posted through the Dispatcher at Background
                    // priority rather than done here.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (ThreadStart)(() =>
                    {
                        while (consoleQueue.Count > 0)
                        {
                            Paragraph command = consoleQueue.Dequeue();
                            console.Document.Blocks.Add(command);
                            console.ScrollToEnd();
                        }
                    }));
                    // The sleep paces the posts. Without it the loop would flood the Dispatcher
                    // with drain requests.
                    Thread.Sleep(100);
                }
                catch (ThreadAbortException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Any other failure is shown in a message box, and the loop carries on.
                    System.Windows.MessageBox.Show(ex.ToString());
                }

                // WaitOne(0) polls without blocking. Because it runs after the sleep, one more
                // drain is posted after closeRuby signals.
                isAbort = m_ewAbortConsoleRuner.WaitOne(0);
                isContinue = !isAbort;
            }
        }
        /// <summary>
        /// Commands entered in single-line mode, recalled with the Up and Down keys.
        /// </summary>
        private History history = new History();
        public RubyConsole()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Queues the echoed command in blue; it becomes visible on the listener's next drain, up
        /// to about 100 ms later.
        /// </summary>
        private void WriteCommand(string commandString)
        {
            Paragraph command = new Paragraph(new Run(commandString));
            command.Foreground = new SolidColorBrush(Colors.Blue);
            command.BreakPageBefore = true;
            consoleQueue.Enqueue(command);
        }
        /// <summary>
        /// Queues error text in dark red; like the other writers, it never touches the console
        /// directly.
        /// </summary>
        private void WriteError(string commandString)
        {
            Paragraph command = new Paragraph(new Run(commandString));
            command.Foreground = new SolidColorBrush(Colors.DarkRed);
            command.BreakPageBefore = true;
            consoleQueue.Enqueue(command);
        }
        /// <summary>
        /// Queues a script's result in dark green.
        /// </summary>
        private void WriteResponce(string commandString)
        {
            Paragraph command = new Paragraph(new Run(commandString));
            command.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkGreen);
            command.BreakPageBefore = true;
            consoleQueue.Enqueue(command);
        }
        /// <summary>
        /// Single-line mode only. The echo is queued before RunScript so the command appears above
        /// its result. The editor is cleared last because RunScript() reads editor.Text.
        /// </summary>
        private void SyntaxHighlightingTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (isMultiline.IsChecked == false)
            {
                if (e.KeyChar == '\r')
                {
                    // Marks the Enter keystroke handled so no newline is inserted, and the stored
                    // and executed command holds only what was typed.
                    e.Handled = true;
                    WriteCommand(editor.Text);
                    history.Store(editor.Text);
                    RunScript();
                    editor.Text = "";
                }
            }
        }
        /// <summary>
        /// Recalls history into the editor and moves the caret to the end so typing continues after
        /// the recalled text. Multi-line mode ignores these keys so the arrows still move between
        /// lines.
        /// </summary>
        private void SyntaxHighlightingTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (isMultiline.IsChecked == false)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Up)
                {
                    editor.Text = history.Previous;
                    editor.Select(editor.TextLength, 0);
                }
                if (e.KeyCode == System.Windows.Forms.Keys.Down)
                {
                    editor.Text = history.Next;
                    editor.Select(editor.TextLength, 0);
                }

            }

        }
        #region Properties

        // Internal access to the syntax highlighting textbox
        private SyntaxHighlightingTextBox editor
        {
            // The editor is the WinForms child of host; every access casts it back to the
            // highlighting textbox.
            get { return (SyntaxHighlightingTextBox)host.Child; }
        }

        #endregion

        #region OnClick-Handlers

        /// <summary>
        /// Runs the whole editor text without echoing it or storing it in history.
        /// </summary>
        private void execute_Click(object sender, RoutedEventArgs e)
        {
            RunScript();
        }
        /// <summary>
        /// Runs the editor text non-silently and without the TCad cleanup.
        /// </summary>
        private void RunScript()
        {
            RunScript(editor.Text);
        }

        #endregion
        /// <summary>
        /// Leaving multi-line mode empties the editor, so single-line mode starts with an empty
        /// command line.
        /// </summary>
        private void isMultiline_Unchecked(object sender, RoutedEventArgs e)
        {
            SyntaxHighlightingTextBox textbox = (SyntaxHighlightingTextBox)host.Child;
            textbox.Text = "";
        }
        /// <summary>
        /// The current directory is saved and restored, so the dialog cannot leave the process
        /// working in another folder. The chosen folder is stored in the global
        /// TCRubyScriptsLastFolder as the next starting folder.
        /// </summary>
        private void load_Click(object sender, RoutedEventArgs e)
        {
            string pwd = System.IO.Directory.GetCurrentDirectory();
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Ruby scripts (.rb)|*.rb";
            dlg.InitialDirectory = getVariable("TCRubyScriptsLastFolder").ToString();
            bool? result = dlg.ShowDialog();
            if ((result ?? false) == true)
            {
                // Switches to multi-line first, so Enter inside the loaded script inserts a
                // newline instead of running it.
                isMultiline.IsChecked = true;
                string filename = dlg.FileName;
                StreamReader sr = new StreamReader(filename);
                SyntaxHighlightingTextBox textbox = (SyntaxHighlightingTextBox)host.Child;
                textbox.Text = sr.ReadToEnd();
                sr.Close();
                // Setting Text fires TextChanged, which sets scriptChanged; clearing the flag
                // afterwards marks the freshly loaded file as unchanged.
                scriptChanged = false;
                string directory = Path.GetDirectoryName(filename);
                setVariable("TCRubyScriptsLastFolder", directory);
            }
            System.IO.Directory.SetCurrentDirectory(pwd);
        }

        /// <summary>
        /// Asks for a file name on every save and does nothing if the text is unchanged. If the
        /// dialog is cancelled, scriptChanged stays set.
        /// </summary>
        private void save_Click(object sender, RoutedEventArgs e)
        {
            if (scriptChanged)
            {
                try
                {
                    SyntaxHighlightingTextBox textbox = (SyntaxHighlightingTextBox)host.Child;
                    if (textbox != null)
                    {
                        Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                        dlg.Filter = "Ruby scripts (.rb)|*.rb";
                        bool? result = dlg.ShowDialog();
                        if ((result ?? false) == true)
                        {
                            string filename = dlg.FileName;
                            StreamWriter sr = new StreamWriter(filename);
                            sr.Write(textbox.Text);
                            sr.Flush();
                            sr.Close();
                            scriptChanged = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Exception occured");
                }
            }
        } //  save_Click
        private void SyntaxHighlightingTextBox_TextChanged(object sender, EventArgs e)
        {
            scriptChanged = true;
        }
        /// <summary>
        /// Ctrl+Enter runs the whole text in either mode. SuppressKeyPress also stops the KeyPress
        /// event, so no newline is inserted and single-line mode does not run the text a second
        /// time.
        /// </summary>
        private void SyntaxHighlightingTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                RunScript();
                e.SuppressKeyPress = true;
            }
        } // SyntaxHighlightingTextBox_KeyDown
        /// <summary>
        /// Loads every .rb file from pluginPath\RubyScripts\ and then lists every name in
        /// menu_names, including names added while those scripts ran.
        /// </summary>
        public void FindAndLoadRubyScripts(string pluginPath)
        {
            List<string> scriptList;
            loadScripts(pluginPath + "\\RubyScripts\\", out scriptList);

            foreach (string m in menu_names)
            {
                preloadedScripts.Items.Add(m);
            }
        }
        /// <summary>
        /// Each file is loaded by name only, so Ruby finds it through $:;
        /// ClearAndSetRubyIncludePathes must already have added this folder. A missing folder
        /// throws from GetFiles, and nothing here catches it.
        /// </summary>
        private bool loadScripts(string scriptsFolder, out List<string> scriptList)
        {
            scriptList = new List<string>();

            // Lets check, if scripts are included, and include them into the source code
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(scriptsFolder);
            List<System.IO.FileInfo> files = new List<System.IO.FileInfo>();
            files.AddRange(dir.GetFiles("*.rb"));
            foreach (System.IO.FileInfo fir in files)
            {
                // Loads run silently, so only errors reach the console.
                RunScript("load \"" + fir.Name + "\"", true);
            }

            if (scriptList.Count > 0)
                return (true);
            else
                return (false);
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Dont close window, just hide it
            e.Cancel = true;
            // The engine, scope and listener thread keep running while the window is hidden, so
            // reopening it keeps earlier definitions.
            Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The item name is quoted into the call, unlike runMenu. Picking the same item again
        /// raises no SelectionChanged, so it does not run twice.
        /// </summary>
        private void preloadedScripts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string scriptName = preloadedScripts.SelectedItem.ToString();
            RunScript("MenuHandlers::run (\"" + scriptName + "\")", false, true);
        } // preloadedScripts_SelectionChanged
    }
}
