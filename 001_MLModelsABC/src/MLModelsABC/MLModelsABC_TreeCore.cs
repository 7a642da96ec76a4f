/*
 * Provides the shared parts of the decision trees: a binary node that either holds a leaf value or
 * tests one feature against a threshold, a text view that deep-copies a tree and draws it as an
 * indented ASCII diagram, a split-result record and two impurity measures. Rendering starts in
 * TreeRenderer.ToString, which handles empty and single-leaf trees itself. Otherwise it writes the
 * root test and recurses through BranchWriter.AppendBranch, which uses FeatureNamer, ClassNamer,
 * LeafTextWriter and RealFormatter for the text. GiniCriterion scores class labels stored as
 * doubles and VarianceCriterion scores real targets; both look only at the rows listed in indices
 * and return 0 when there are none.
 */
using System;
using LinearAlgebraML;
using MLExceptions;
using static PABCSystem.PABCSystem;
using MLUtilsABC;

namespace MLModelsABC
{
    // =====================================================================
    // MLModelsABC — Общее ядро деревьев решений
    // =====================================================================

    public class DecisionTreeNode
    {
        /// <summary>
        /// A leaf uses only LeafValue; an inner node uses FeatureIndex, Threshold and both
        /// children.
        /// </summary>
        public bool IsLeaf;
        /// <summary>
        /// LeafTextWriter reads this as a class index when class names are given and as a plain
        /// number otherwise.
        /// </summary>
        public double LeafValue;
        public int FeatureIndex;
        public double Threshold;
        /// <summary>
        /// The renderer shows Left under the first answer mark to "feature ≤ Threshold?" and Right
        /// under the second.
        /// </summary>
        public DecisionTreeNode Left;
        public DecisionTreeNode Right;

        public DecisionTreeNode()
        {
        }

        // Глубокая копия поддерева — нужна, чтобы при пересборке
        // дерева результирующий DecisionTreeView не делил узлы с моделью.
        public DecisionTreeNode Clone()
        {
            DecisionTreeNode result;
            DecisionTreeNode n;

            // The recursion copies each child in turn; a null child stays null, so a partly built
            // node still clones.
            n = new DecisionTreeNode();
            n.IsLeaf = IsLeaf;
            n.FeatureIndex = FeatureIndex;
            n.Threshold = Threshold;
            n.LeafValue = LeafValue;

            if (Left != null)
                n.Left = Left.Clone();
            if (Right != null)
                n.Right = Right.Clone();

            result = n;
            return result;
        }
    }

    // =====================================================================
    // DecisionTreeView — текстовая визуализация узлов DecisionTreeNode.
    //
    // Сами узлы DecisionTreeNode остаются общим ядром (IsLeaf, FeatureIndex,
    // Threshold, LeafValue, Left, Right). Эта обёртка собирает их в ASCII-дерево
    // рекурсивно и знает подписи признаков/классов.
    // =====================================================================

    public class DecisionTreeView
    {
        /// <summary>
        /// A private deep copy of the tree, so later changes to the model's nodes do not change
        /// this view.
        /// </summary>
        internal DecisionTreeNode fRoot;
        /// <summary>
        /// May be null or contain gaps; FeatureNamer then falls back to generated names.
        /// </summary>
        internal string[] fFeatureNames;
        /// <summary>
        /// A non-null array makes leaves print as class names; null means leaf values print as
        /// numbers.
        /// </summary>
        internal string[] fClassNames;

        public DecisionTreeView(DecisionTreeNode root, string[] featureNames,
            string[] classNames)
        {
            // A null root stays null and renders as the empty marker.
            if (root != null)
                fRoot = root.Clone();
            fFeatureNames = Copy(featureNames);
            fClassNames = Copy(classNames);
        }

        protected internal DecisionTreeView()
        {
        }

        public override string ToString()
        {
            return TreeRenderer.ToString(this);
        }

        public class TreeRenderer
        {
            public DecisionTreeView View;

            public static string ToString(DecisionTreeView view)
            {
                string result;
                TreeRenderer ctx;
                System.Text.StringBuilder sb;

                result = "";
                ctx = new TreeRenderer();

                // Three layouts: a missing root, a root that is a single leaf shown as "→ label",
                // or a full tree.
                if (view.fRoot == null)
                    result = "DecisionTreeView(empty)";
                else if (view.fRoot.IsLeaf)
                    result = "→ " + LeafTextWriter.LeafText(view, ctx, view.fRoot);
                else
                {
                    sb = new System.Text.StringBuilder();
                    // Root question line, for example "age ≤ 30?", followed by the left child with
                    // the non-last connector and the right child with the last connector, both
                    // starting from an empty prefix. A two-leaf tree renders as the question line,
                    // then "├── да: A" and "└── нет: B".
                    sb.Append(FeatureNamer.FeatureNameOf(view, ctx, view.fRoot.FeatureIndex));
                    sb.Append(" ≤ ");
                    sb.Append(RealFormatter.FormatReal(view, ctx, view.fRoot.Threshold));
                    sb.Append('?');
                    sb.AppendLine();
                    BranchWriter.AppendBranch(view, ctx, sb, view.fRoot.Left, "", false, "да");
                    BranchWriter.AppendBranch(view, ctx, sb, view.fRoot.Right, "", true, "нет");
                    // TrimEnd removes the line break left by the last AppendLine.
                    result = sb.ToString().TrimEnd();
                }

                return result;
            }

            public class RealFormatter
            {
                public TreeRenderer Owner;

                public RealFormatter(TreeRenderer owner)
                {
                    Owner = owner;
                }

                public static string FormatReal(DecisionTreeView view, TreeRenderer ctx, double v)
                {
                    string result = "";

                    // Values within 1e-12 of an integer print as that integer, so 2.0000000000001
                    // prints as "2". Other values print with at most two decimals, so 3.14159
                    // prints as "3.14", using the current culture's decimal separator.
                    if (Abs(v - Round(v)) < 1e-12)
                        result = Round(v).ToString();
                    else
                        result = v.ToString("0.##");

                    return result;
                }
            }

            public class FeatureNamer
            {
                public TreeRenderer Owner;

                public FeatureNamer(TreeRenderer owner)
                {
                    Owner = owner;
                }

                public static string FeatureNameOf(DecisionTreeView view, TreeRenderer ctx, int idx)
                {
                    string result = "";

                    // The name is used only when the array exists, the index is in range and the
                    // entry is neither null nor empty; otherwise index 3 becomes "x3".
                    if (view.fFeatureNames != null && idx >= 0 && idx < view.fFeatureNames.Length
                        && view.fFeatureNames[idx] != null
                        && view.fFeatureNames[idx] != "")
                        result = view.fFeatureNames[idx];
                    else
                        result = "x" + idx;

                    return result;
                }
            }

            public class ClassNamer
            {
                public TreeRenderer Owner;

                public ClassNamer(TreeRenderer owner)
                {
                    Owner = owner;
                }

                public static string ClassNameOf(DecisionTreeView view, TreeRenderer ctx, int idx)
                {
                    string result = "";

                    // An out-of-range index prints as its number, so a leaf with no matching name
                    // still shows something.
                    if (idx >= 0 && idx < view.fClassNames.Length)
                        result = view.fClassNames[idx];
                    else
                        result = idx.ToString();

                    return result;
                }
            }

            public class LeafTextWriter
            {
                public TreeRenderer Owner;

                public LeafTextWriter(TreeRenderer owner)
                {
                    Owner = owner;
                }

                public static string LeafText(DecisionTreeView view, TreeRenderer ctx, DecisionTreeNode node)
                {
                    string result = "";

                    // Classification leaves round LeafValue to the nearest class index before the
                    // lookup, so 1.0000001 shows the name at index 1.
                    if (node == null)
                        result = "nil";
                    else if (view.fClassNames != null)
                        result = ClassNamer.ClassNameOf(view, ctx, Round(node.LeafValue));
                    else
                        result = RealFormatter.FormatReal(view, ctx, node.LeafValue);

                    return result;
                }
            }

            public class BranchWriter
            {
                public TreeRenderer Owner;

                public BranchWriter(TreeRenderer owner)
                {
                    Owner = owner;
                }

                public static void AppendBranch(DecisionTreeView view, TreeRenderer ctx, System.Text.StringBuilder sb,
                    DecisionTreeNode node, string prefix, bool isLast, string branchMark)
                {
                    string childPrefix;

                    // The prefix carries the guides of all ancestors, and the connector marks
                    // whether this node is its parent's last child.
                    sb.Append(prefix);
                    if (isLast)
                        sb.Append("└── ");
                    else
                        sb.Append("├── ");

                    if (node == null)
                    {
                        sb.Append(branchMark + ": nil");
                        sb.AppendLine();
                    }
                    else if (node.IsLeaf)
                    {
                        sb.Append(branchMark + ": " + LeafTextWriter.LeafText(view, ctx, node));
                        sb.AppendLine();
                    }
                    else
                    {
                        sb.Append(branchMark + ": ");
                        sb.Append(FeatureNamer.FeatureNameOf(view, ctx, node.FeatureIndex));
                        sb.Append(" ≤ ");
                        sb.Append(RealFormatter.FormatReal(view, ctx, node.Threshold));
                        sb.Append('?');
                        sb.AppendLine();

                        // Under a last child the guide column is blank; under a non-last child "│"
                        // continues, because a sibling still follows further down. A grandchild of
                        // the left root child therefore starts with "│   ├── ".
                        childPrefix = prefix;
                        if (isLast)
                            childPrefix += "    ";
                        else
                            childPrefix += "│   ";

                        // Left is always drawn first and as non-last, and Right is drawn as last,
                        // matching the order used for the root.
                        AppendBranch(view, ctx, sb, node.Left, childPrefix, false, "да");
                        AppendBranch(view, ctx, sb, node.Right, childPrefix, true, "нет");
                    }
                }
            }
        }
    }

    // =====================================================================
    // MLModelsABC — Критерии разбиения
    // =====================================================================

    public struct RegSplitResult
    {
        public bool Found;         // есть ли найденное разбиение
        public int Feature;       // индекс признака
        public double Threshold;   // порог
        public int LeftCount;    // размер левого поддерева
        public int LeftOrderSize;  // размер массива LeftOrder
        public double WeightedScore; // взвешенная impurity

        /// <summary>
        /// Every field is compared exactly, so two results that differ only by rounding in
        /// WeightedScore are unequal, and a NaN score makes a result unequal even to itself.
        /// </summary>
        public static bool operator ==(RegSplitResult a, RegSplitResult b)
        {
            if (a.Found != b.Found) return false;
            if (a.Feature != b.Feature) return false;
            if (a.Threshold != b.Threshold) return false;
            if (a.LeftCount != b.LeftCount) return false;
            if (a.LeftOrderSize != b.LeftOrderSize) return false;
            if (a.WeightedScore != b.WeightedScore) return false;

            return true;
        }

        public static bool operator !=(RegSplitResult a, RegSplitResult b)
        {
            if (a.Found != b.Found) return true;
            if (a.Feature != b.Feature) return true;
            if (a.Threshold != b.Threshold) return true;
            if (a.LeftCount != b.LeftCount) return true;
            if (a.LeftOrderSize != b.LeftOrderSize) return true;
            if (a.WeightedScore != b.WeightedScore) return true;

            return false;
        }

        /// <summary>
        /// Сбрасывает все поля в значения по умолчанию
        /// </summary>
        public void SetDefaults()
        {
            // Leaves Feature at 0 and WeightedScore at 0, unlike Invalid, which marks "no split"
            // with −1 and infinity.
            this = default(RegSplitResult);
        }

        /// <summary>
        /// WeightedScore starts at positive infinity, so any finite score compares lower than it.
        /// </summary>
        public static RegSplitResult Invalid()
        {
            RegSplitResult result = default(RegSplitResult);
            result.Found = false;
            result.Feature = -1;
            result.Threshold = 0.0;
            result.LeftCount = 0;
            result.LeftOrderSize = 0;
            result.WeightedScore = double.PositiveInfinity;
            return result;
        }
    }

    public class GiniCriterion : ISplitCriterion
    {
        /// <summary>
        /// Number of classes; labels must be whole numbers in 0..fClassCount−1.
        /// </summary>
        internal int fClassCount;

        public GiniCriterion(int classCount)
        {
            fClassCount = classCount;
        }

        protected internal GiniCriterion()
        {
        }

        public double Impurity(Vector y, int[] indices)
        {
            double result;
            int n;
            int[] counts;

            // Gini impurity 1 − Σp² over the listed rows. For labels [0,0,1,2] with three classes,
            // p = 0.5, 0.25, 0.25, giving 1 − (0.25 + 0.0625 + 0.0625) = 0.625.
            n = indices.Length;
            if (n == 0)
                result = 0.0;
            else
            {
                counts = new int[fClassCount];
                int[] ind = indices;
                double sum, gini;
                int k;
                foreach (int idx in ind)
                {
                    double yi;
                    yi = y[idx];
                    // Labels are stored as doubles, so they are rounded to the nearest integer
                    // class index; an index outside the range raises an ArgumentError.
                    k = Round(yi);
                    if (k < 0 || k >= fClassCount)
                        MLExceptions.MLExceptions.ArgumentError("Некорректный индекс класса при вычислении loss.!!Invalid class index during loss computation.");
                    counts[k] = counts[k] + 1;
                }

                sum = 0.0;
                for (int kk = 0; kk <= fClassCount - 1; kk++)
                {
                    if (counts[kk] > 0)
                    {
                        double p;
                        p = (double)counts[kk] / n;
                        sum += p * p;
                    }
                }

                gini = 1.0 - sum;
                // Floating-point rounding can push the sum of squares slightly above 1, so the
                // result is clamped to 0.
                if (gini < 0.0)
                    gini = 0.0;
                result = gini;
            }

            return result;
        }
    }

    public class VarianceCriterion : ISplitCriterion
    {
        public VarianceCriterion()
        {
        }

        public double Impurity(Vector y, int[] indices)
        {
            double result;
            int n;

            // Population variance computed as E[y²] − mean² in one pass. For targets [1,2,3]: sum
            // 6, sum of squares 14, mean 2, so 14/3 − 4 ≈ 0.667.
            n = indices.Length;
            if (n == 0)
                result = 0.0;
            else
            {
                double sum = 0.0;
                double sumSq = 0.0;
                int[] ind = indices;
                double mean, variance;
                foreach (int idx in ind)
                {
                    double val;
                    val = y[idx];
                    sum += val;
                    sumSq += val * val;
                }

                mean = sum / n;
                variance = sumSq / n - mean * mean;
                // Cancellation in E[y²] − mean² can produce a tiny negative value for nearly equal
                // targets, so it is clamped to 0.
                if (variance < 0.0) variance = 0.0;
                result = variance;
            }

            return result;
        }
    }
}
