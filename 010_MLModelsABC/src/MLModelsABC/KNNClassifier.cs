/*
 * Holds the state of a k-nearest-neighbour classifier that Fit sets up and that prediction reads.
 * It keeps the class count, the label helper and the encoded training labels, plus per-class
 * buffers and an epoch counter used for vote tallies.
 */
namespace MLModelsABC {
    using MLExceptions;
    using MLCoreABC;
    using LinearAlgebraML;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using static System.Math;
    using static PABCSystem.PABCSystem;
    
    public partial class KNNClassifier : KNNBase, IProbabilisticClassifier, IClassifier, IModel, IMatrixStep, IPipelineStep, IClassifierInternal {
        internal int fClassCount;
        internal ClassifierLabelHelper fLabels;
        internal int[] fYEnc;
        internal double[] fVotes;
        internal int[] fMark;
        internal int[] fTouched;
        internal int fEpoch;
    }
}
