// Stand-in for Dependency\Dependency_Extractor.exe, the outside English parser that the form starts and
// that can't be had here. It is not a parser: it tags words and links them into typed dependencies
// (Stanford style) by a few plain rules, and writes them in the parser's plain-text layout to
// "<input path without its extension>-Processed.txt".
// Arguments: the input file's path with every space written as '>' and a '>' after each piece, then
// "Other" (requirements or user stories, split into sentences at '.', '!' and '?') or "usecase"
// (one step a line, "<step>#<Main|Alternative|Extension>-><sentence>", and "Action" and "Error" lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Dependency_Extractor
{
    static class Program
    {
        static readonly Dictionary<string, string> ClosedClass = new Dictionary<string, string>();
        static readonly string[] Be = { "is", "are", "am", "was", "were", "be", "been" };
        static readonly string[] Have = { "has", "have", "had" };
        static readonly string[] Do = { "does", "do", "did" };
        static readonly string[] SubjectPronouns = { "i", "you", "he", "she", "it", "we", "they" };
        static readonly string[] Subordinators = { "when", "if", "while", "because", "until", "unless", "so" };

        static readonly List<string> words = new List<string>();
        static readonly List<string> tags = new List<string>();
        static readonly List<Tuple<string, int, int>> deps = new List<Tuple<string, int, int>>();
        static int sentenceCount = 0;

        static Program()
        {
            Add("DT", "a an the each every all some any this that these those no another");
            Add("JJ", "many multiple");
            Add("CD", "one two three four five six seven eight nine ten");
            Add("IN", "of in on at by for with from into about as after before through during under over via within without between per than upon");
            Add("IN", string.Join(" ", Subordinators));
            Add("TO", "to");
            Add("CC", "and or but");
            Add("PRP", "i you he she it we they me him her us them");
            Add("PRP$", "my your his its our their");
            Add("MD", "can could may might must shall should will would");
            Add("VBZ", "is has does");
            Add("VBP", "are am have do");
            Add("VBD", "was were had did");
            Add("VB", "be");
            Add("VBN", "been");
            Add("RB", "not");
        }

        static void Add(string tag, string list)
        {
            foreach (string word in list.Split(' '))
                ClosedClass[word] = tag;
        }

        static void Main(string[] args)
        {
            string input = args[0].Replace('>', ' ').Trim();
            StringBuilder output = new StringBuilder();
            if (args.Length > 1 && args[1] == "usecase")
            {
                foreach (string read_line in File.ReadAllLines(input))
                {
                    string line = read_line.Trim();
                    Match step = Regex.Match(line, @"^\S+#(Main|Alternative|Extension)->(.+)$");
                    if (step.Success)
                    {
                        output.AppendLine(line);
                        Parse(step.Groups[2].Value.Trim(), output);
                    }
                    else if (line.StartsWith("Action") || line.StartsWith("Error"))
                        output.AppendLine(line);
                }
            }
            else
            {
                foreach (Match sentence in Regex.Matches(File.ReadAllText(input), @"[^.!?]+[.!?]?"))
                    if (sentence.Value.Trim().Length > 0)
                        Parse(Regex.Replace(sentence.Value.Trim(), @"\s+", " "), output);
            }
            File.WriteAllText(Path.ChangeExtension(input, null) + "-Processed.txt", output.ToString());
        }

        static void Parse(string sentence, StringBuilder output)
        {
            words.Clear();
            tags.Clear();
            deps.Clear();
            words.Add("ROOT");
            tags.Add("ROOT");
            foreach (Match word in Regex.Matches(sentence, @"\w+(?:['-]\w+)*|[^\w\s]"))
                words.Add(word.Value);
            Tag();
            Link();

            output.AppendLine("Sentence #" + ++sentenceCount + " (" + (words.Count - 1) + " tokens):");
            output.AppendLine(sentence);
            for (int i = 1; i < words.Count; i++)
                output.AppendLine("[Text=" + words[i] + " PartOfSpeech=" + tags[i] + " Lemma=" + Lemma(i) + "]");
            // The tree written here is flat, with every tagged word directly under S, whereas the
            // Stanford parser writes a nested constituency tree with phrases such as NP and VP
            // inside S.
            output.AppendLine("(ROOT");
            output.Append("  (S");
            for (int i = 1; i < words.Count; i++)
                output.Append(" (" + tags[i] + " " + words[i] + ")");
            output.AppendLine("))");
            output.AppendLine();
            foreach (var dep in deps.OrderBy(d => d.Item1 == "root" ? 0 : 1).ThenBy(d => d.Item3))
                output.AppendLine(dep.Item1 + "(" + words[dep.Item2] + "-" + dep.Item2 + ", " + words[dep.Item3] + "-" + dep.Item3 + ")");
            output.AppendLine();
        }

        static string Lower(int i) { return i < words.Count ? words[i].ToLower() : ""; }

        static bool IsNoun(int i) { return i < tags.Count && tags[i].StartsWith("NN"); }

        static bool IsVerb(int i) { return i < tags.Count && (tags[i] == "MD" || tags[i].StartsWith("VB")); }

        static bool IsOpenClass(int i) { return i < words.Count && char.IsLetter(words[i][0]) && !ClosedClass.ContainsKey(Lower(i)); }

        static string VerbTag(string word) { return word.EndsWith("s") ? "VBZ" : word.EndsWith("ed") ? "VBD" : "VBP"; }

        static string Lemma(int i)
        {
            string word = Lower(i);
            if (Be.Contains(word)) return "be";
            if (Have.Contains(word)) return "have";
            if (Do.Contains(word)) return "do";
            if (tags[i] != "NNS" && tags[i] != "VBZ") return word;
            if (word.EndsWith("ies")) return word.Substring(0, word.Length - 3) + "y";
            if (Regex.IsMatch(word, "(ss|x|z|ch|sh)es$")) return word.Substring(0, word.Length - 2);
            return word.Substring(0, word.Length - 1);
        }

        // The word after a modal, "to", a form of do or a subject pronoun is a verb; otherwise the first
        // open-class word after the subject's noun is. A word in -ed after a form of be (or have) is VBN,
        // another word there with no noun after it JJ. Other open-class words are nouns.
        static void Tag()
        {
            bool nounSeen = false, verbSeen = false;
            for (int i = 1; i < words.Count; i++)
            {
                string word = Lower(i), tag;
                int p = i - 1;
                if (p > 0 && Lower(p) == "not") p--;
                string prev = Lower(p);
                if (!char.IsLetterOrDigit(word[0]))
                    tags.Add(".!?".Contains(word) ? "." : word == "," ? "," : ":");
                else if (char.IsDigit(word[0]))
                    tags.Add("CD");
                else if (ClosedClass.TryGetValue(word, out tag))
                {
                    tags.Add(tag);
                    if (tag == "CC" || Subordinators.Contains(word))
                        nounSeen = verbSeen = false;
                }
                else if (tags[p] == "MD" || tags[p] == "TO" || Do.Contains(prev))
                    tags.Add("VB");
                else if (SubjectPronouns.Contains(prev) || (nounSeen && !verbSeen))
                    tags.Add(VerbTag(word));
                else if ((Be.Contains(prev) || Have.Contains(prev)) && word.EndsWith("ed"))
                    tags.Add("VBN");
                else if (Be.Contains(prev) && !IsOpenClass(i + 1))
                    tags.Add("JJ");
                else
                {
                    tags.Add(word.EndsWith("s") && !word.EndsWith("ss") ? "NNS" : "NN");
                    nounSeen = true;
                }
                if (IsVerb(i))
                    verbSeen = true;
            }
        }

        // Noun phrases first, with their det, amod, compound ... inside; then subjects, objects,
        // prepositions and clauses in one pass from left to right.
        static void Link()
        {
            List<int> units = new List<int>();   // the first word of each unit
            List<int> heads = new List<int>();   // its head word
            for (int i = 1; i < words.Count; i++)
            {
                int j = i;
                while (j < words.Count && (tags[j] == "DT" || tags[j] == "PRP$" || tags[j] == "JJ" || tags[j] == "CD"))
                    j++;
                if (IsNoun(j))
                {
                    while (IsNoun(j + 1))
                        j++;
                    for (int k = i; k < j; k++)
                        deps.Add(Tuple.Create(tags[k] == "DT" ? "det" : tags[k] == "PRP$" ? "nmod:poss" : tags[k] == "JJ" ? "amod" : tags[k] == "CD" ? "nummod" : "compound", j, k));
                }
                else
                {
                    // A verb group: modals and forms of be, have and do, with "not", up to the first open-class verb.
                    j = i;
                    while (IsVerb(i) && !IsOpenClass(j) && (IsVerb(j + 1) || (Lower(j + 1) == "not" && IsVerb(j + 2))))
                        j += IsVerb(j + 1) ? 1 : 2;
                }
                units.Add(i);
                heads.Add(j);
                i = IsVerb(j) && Lower(j + 1) == "not" ? j + 1 : j;
            }

            int root = 0, verb = 0, prep = 0, cc = 0, to = 0, mark = 0, lastNoun = 0;
            bool comma = false, passive = false;
            List<int> subjects = new List<int>();
            List<int> punct = new List<int>();
            List<Tuple<string, int>> beforeVerb = new List<Tuple<string, int>>();
            Dictionary<int, Tuple<string, int>> relationOf = new Dictionary<int, Tuple<string, int>>();
            Action<string, int, int> add = (rel, gov, dep) =>
            {
                deps.Add(Tuple.Create(rel, gov, dep));
                relationOf[dep] = Tuple.Create(rel, gov);
            };
            for (int u = 0; u < units.Count; u++)
            {
                int first = units[u], head = heads[u];
                bool verbNext = u + 1 < units.Count && IsVerb(heads[u + 1]);
                string word = Lower(first);
                if (IsNoun(head) || tags[head] == "PRP")
                {
                    if (prep == 0 && to != 0)
                    {
                        prep = to;
                        to = 0;
                    }
                    if (prep != 0)
                    {
                        string rel = Lower(prep) == "by" && passive ? "nmod:agent" : "nmod:" + Lower(prep);
                        deps.Add(Tuple.Create("case", head, prep));
                        if (Lower(prep) == "of" && lastNoun != 0)
                            add(rel, lastNoun, head);
                        else if (verb != 0)
                            add(rel, verb, head);
                        else
                            beforeVerb.Add(Tuple.Create(rel, head));
                        prep = 0;
                    }
                    else if ((cc != 0 || comma) && lastNoun != 0 && !verbNext)
                    {
                        if (cc != 0)
                            deps.Add(Tuple.Create("cc", lastNoun, cc));
                        deps.Add(Tuple.Create("conj:" + (cc != 0 ? Lower(cc) : "and"), lastNoun, head));
                        if (subjects.Contains(lastNoun))
                            subjects.Add(head);
                        else if (relationOf.ContainsKey(lastNoun))
                            add(relationOf[lastNoun].Item1, relationOf[lastNoun].Item2, head);
                        cc = 0;
                    }
                    else if (verb == 0 || verbNext)
                        subjects.Add(head);
                    else
                        add("dobj", verb, head);
                    lastNoun = head;
                    comma = false;
                }
                else if (IsVerb(head))
                {
                    // A lone form of be before an adjective or a noun is a copula: that word is the predicate.
                    int predicate = head, neg = 0;
                    bool copula = Be.Contains(Lower(head)) && u + 1 < units.Count && (tags[heads[u + 1]] == "JJ" || IsNoun(heads[u + 1]));
                    if (copula)
                    {
                        predicate = heads[++u];
                        lastNoun = IsNoun(predicate) ? predicate : lastNoun;
                    }
                    passive = tags[head] == "VBN" && Enumerable.Range(first, head - first).Any(k => Be.Contains(Lower(k)));
                    for (int k = first; k <= head + 1 && k < words.Count; k++)
                        if (Lower(k) == "not")
                            neg = k;
                        else if (k < head || (copula && k == head))
                            deps.Add(Tuple.Create(copula && k == head ? "cop" : passive && Be.Contains(Lower(k)) ? "auxpass" : "aux", predicate, k));
                    if (neg != 0)
                        deps.Add(Tuple.Create("neg", predicate, neg));
                    foreach (int subject in subjects)
                        add(passive ? "nsubjpass" : "nsubj", predicate, subject);
                    if (root == 0)
                    {
                        root = predicate;
                        deps.Add(Tuple.Create("root", 0, root));
                    }
                    else if (to != 0 && verb != 0)
                    {
                        deps.Add(Tuple.Create("xcomp", verb, predicate));
                        deps.Add(Tuple.Create("mark", predicate, to));
                    }
                    else if (cc != 0 && verb != 0)
                    {
                        deps.Add(Tuple.Create("cc", verb, cc));
                        deps.Add(Tuple.Create("conj:" + Lower(cc), verb, predicate));
                    }
                    else
                        deps.Add(Tuple.Create("advcl", root, predicate));
                    if (mark != 0)
                        deps.Add(Tuple.Create("mark", predicate, mark));
                    verb = predicate;
                    to = cc = mark = 0;
                    comma = false;
                    subjects.Clear();
                }
                else if (tags[head] == "IN" && Subordinators.Contains(word))
                {
                    mark = head;
                    verb = 0;
                    subjects.Clear();
                }
                else if (tags[head] == "IN")
                    prep = head;
                else if (tags[head] == "TO")
                    to = head;
                else if (tags[head] == "CC")
                    cc = head;
                else if (!char.IsLetterOrDigit(word[0]))
                {
                    punct.Add(head);
                    comma = word == ",";
                }
            }
            if (root == 0)
            {
                root = lastNoun != 0 ? lastNoun : 1;
                deps.Add(Tuple.Create("root", 0, root));
            }
            foreach (var rel in beforeVerb)
                deps.Add(Tuple.Create(rel.Item1, root, rel.Item2));
            foreach (int p in punct)
                deps.Add(Tuple.Create("punct", root, p));
        }
    }
}
