/*
 * Shows parameter hints for open .pas documents by asking a language service when a trigger
 * character is typed. While active, each eligible document gets four editor handlers, stored so
 * they can be removed later. A text change captures a context, defers the request through
 * BeginInvoke, and RequestAsync shows the answer through the IntelliSense session. Invalidate
 * bumps a generation counter so stale deferred callbacks and responses drop out. pending tracks a
 * request in flight, and windowDocument tracks the document whose hint is on screen.
 */
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VisualPascalABCPlugins {
	sealed class Net10Signature : IDisposable {
		readonly Form parent;
		readonly IWorkbenchDocumentEvents events;
		readonly Net10LanguageDocuments documents;
		readonly Func<bool> enabled;
		readonly IExternalIntelliSenseSession ui;
		/// <summary>
		/// Exact delegates per attached document, kept so Detach can unsubscribe the same instances
		/// it added.
		/// </summary>
		readonly Dictionary<ICodeFileDocument, Subscription> subscriptions = new Dictionary<ICodeFileDocument, Subscription>();
		sealed class Subscription {
			public DocumentEventHandler Changed;
			public EventHandler Caret;
			public EventHandler LostFocus;
			public KeyEventHandler Key;
		}
		ICodeFileDocument windowDocument;
		Net10SignatureContext pending;
		CancellationTokenSource cancellation;
		/// <summary>
		/// Incremented by every Invalidate; callbacks capture it as a ticket and give up when it no
		/// longer matches.
		/// </summary>
		long generation;
		bool active;
		bool disposed;
		internal Net10Signature(Form parent,IWorkbenchDocumentEvents events,Net10LanguageDocuments documents,Func<bool> enabled,IExternalIntelliSenseSession ui) {
			this.ui=ui??throw new ArgumentNullException("ui");
			ui.Closed+=HintClosed;
			this.parent=parent;
			this.events=events;
			this.documents=documents;
			this.enabled=enabled;
			events.DocumentOpened+=Opened;
			events.DocumentClosed+=Closed;
			events.DocumentRenamed+=Renamed;
		}
		/// <summary>
		/// Turning on attaches every open document; turning off closes hints and detaches all.
		/// Repeated calls with the same value do nothing.
		/// </summary>
		internal void SetActive(bool value) {
			if(disposed||active==value)
				return;
			active=value;
			if(active) {
				foreach(ICodeFileDocument document in events.GetOpenDocuments())
					Attach(document);
			}
			else {
				CloseHints();
				// Keys are copied first because Detach removes entries from the dictionary being
				// walked.
				foreach(ICodeFileDocument document in new List<ICodeFileDocument>(subscriptions.Keys))
					Detach(document);
			}
		}
		void Attach(ICodeFileDocument document) {
			// Skips metadata views, editorless documents, documents already attached and non-.pas
			// files; the extension test ignores case, so ".PAS" qualifies.
			if(!active || document.FromMetadata || document.TextEditor==null || subscriptions.ContainsKey(document) || !string.Equals(Path.GetExtension(document.FileName),".pas",StringComparison.OrdinalIgnoreCase))
				return;
			TextArea area=document.TextEditor.ActiveTextAreaControl.TextArea;
			// A caret move drops a pending request only once its context stops being current;
			// Escape closes hints.
			Subscription subscription=new Subscription {
				Changed=delegate(object sender,DocumentEventArgs e) { Changed(document,e); },
				Caret=delegate(object sender,EventArgs e) { if(pending!=null && pending.Document==document && !pending.IsCurrent) Invalidate(); },
				LostFocus=delegate(object sender,EventArgs e) { LostFocus(document); },
				Key=delegate(object sender,KeyEventArgs e) { if(e.KeyCode==Keys.Escape) CloseHints(); }
			};
			subscriptions.Add(document,subscription);
			document.TextEditor.Document.DocumentChanged+=subscription.Changed;
			area.Caret.PositionChanged+=subscription.Caret;
			area.LostFocus+=subscription.LostFocus;
			area.KeyDown+=subscription.Key;
		}
		void Detach(ICodeFileDocument document) {
			Subscription subscription;
			if(!subscriptions.TryGetValue(document,out subscription))
				return;
			TextArea area=document.TextEditor.ActiveTextAreaControl.TextArea;
			document.TextEditor.Document.DocumentChanged-=subscription.Changed;
			area.Caret.PositionChanged-=subscription.Caret;
			area.LostFocus-=subscription.LostFocus;
			area.KeyDown-=subscription.Key;
			subscriptions.Remove(document);
		}
		void Opened(object sender,WorkbenchDocumentEventArgs e) { CloseHints(); Attach(e.Document); }
		void Closed(object sender,WorkbenchDocumentEventArgs e) { CloseHints(); Detach(e.Document); }
		/// <summary>
		/// Detach followed by Attach rechecks the new name, so renaming away from .pas leaves the
		/// document detached.
		/// </summary>
		void Renamed(object sender,WorkbenchDocumentEventArgs e) { CloseHints(); Detach(e.Document); Attach(e.Document); }
		void LostFocus(ICodeFileDocument document) {
			TextArea area=document.TextEditor.ActiveTextAreaControl.TextArea;
			if(area.IsDisposed || !area.IsHandleCreated)
				return;
			// The check runs after queued messages, so focus moving into the parameter-help window
			// keeps the hint, and any Invalidate in between makes the ticket stale and skips the
			// close.
			long ticket=generation;
			area.BeginInvoke((Action)delegate {
				if(ticket==generation && !area.Focused && !ui.ParameterHelpContainsFocus)
					CloseHints();
			});
		}
		void Changed(ICodeFileDocument document,DocumentEventArgs e) {
			if(!active || !enabled()) {
				CloseHints();
				return;
			}
			// An edit in a document other than the one with a pending request or visible hint
			// closes hints.
			if(pending!=null && pending.Document!=document || windowDocument!=null && windowDocument!=document) {
				CloseHints();
				return;
			}
			if(windowDocument==document) {
				Net10SignatureProvider sessionProvider=ui.ParameterProvider as Net10SignatureProvider;
				// The visible hint is closed once its provider's context reports that the text
				// before the request has changed.
				if(sessionProvider!=null && !sessionProvider.Context.RequestPrefixUnchanged) {
					CloseHints();
				}
			}
			// When the pending context's TryText returns false for the new text, the request in
			// flight is dropped.
			if(pending!=null && !pending.TryText(document.TextEditor.Document.TextContent)) {
				Invalidate();
			}
			// Only an insertion ending in a trigger character starts a request; deletions, with
			// empty Text, stop here.
			if(string.IsNullOrEmpty(e.Text) || !Net10SignatureContext.IsTrigger(e.Text[e.Text.Length-1]))
				return;
			// The offset is just past the inserted text, where the caret ends up after typing.
			Net10SignatureContext context=Net10SignatureContext.Capture(document,e.Offset+e.Text.Length);
			if(context==null) {
				return;
			}
			// Cancels any earlier request before the new one becomes pending.
			Invalidate();
			pending=context;
			cancellation=new CancellationTokenSource();
			long ticket=generation;
			CancellationToken token=cancellation.Token;
			// Deferred so the request starts after the editor finishes processing the edit; the
			// ticket check drops it if something invalidated meanwhile.
			document.TextEditor.ActiveTextAreaControl.TextArea.BeginInvoke((Action)delegate {
				if(ticket!=generation)
					return;
				if(!CanShow(document) || !context.IsCurrent) {
					Invalidate();
					return;
				}
				RequestAsync(context,ticket,token);
			});
		}
		bool CanShow(ICodeFileDocument document) {
			return !disposed && active && enabled() && subscriptions.ContainsKey(document) && !document.TextEditor.IsDisposed && document.TextEditor.ActiveTextAreaControl.TextArea.Focused;
		}
		async Task RequestAsync(Net10SignatureContext context,long ticket,CancellationToken token) {
			try {
				// OffsetToPosition yields Y as the line and X as the column, in the order
				// SignatureAsync takes them.
				ICSharpCode.TextEditor.TextLocation location=context.Document.TextEditor.Document.OffsetToPosition(context.Offset);
				object result=await documents.SignatureAsync(context.Document,location.Y,location.X,token);
				// Rechecked after the await, since typing, focus loss or deactivation may have
				// happened while waiting.
				if(ticket!=generation || token.IsCancellationRequested || !CanShow(context.Document) || !context.IsCurrent)
					return;
				Net10SignatureProvider provider=new Net10SignatureProvider(result,context);
				if(provider.InsightDataCount==0)
					return;
				// Clearing pending and setting windowDocument marks the hint as shown, which
				// Changed relies on.
				pending=null;
				windowDocument=context.Document;
				ui.ShowParameters(context.Document,context.OpenOffset,provider);
			}
			catch(OperationCanceledException) { }
			catch(Exception ex) { Trace.TraceWarning("LSP signature: {0}",ex); }
			finally {
				// Only a still-current run clears the shared state, so a superseded run cannot
				// dispose a newer request's cancellation source.
				if(ticket==generation) {
					pending=null;
					cancellation?.Dispose();
					cancellation=null;
				}
			}
		}
		void Invalidate() {
			generation++;
			pending=null;
			cancellation?.Cancel();
			cancellation?.Dispose();
			cancellation=null;
		}
		internal void CloseHints() {
			Invalidate();
			windowDocument=null;
			ui.Hide(IntelliSenseHint.ParameterInfo);
		}
		/// <summary>
		/// The session closed the hint by itself, so the visible document is forgotten without
		/// calling Hide again.
		/// </summary>
		void HintClosed(IntelliSenseHint hint) {
			if(hint==IntelliSenseHint.ParameterInfo) {
				windowDocument=null;
				Invalidate();
			}
		}
		public void Dispose() {
			if(disposed)
				return;
			// SetActive(false) must run before disposed is set, because SetActive returns early
			// once disposed is true.
			SetActive(false);
			disposed=true;
			ui.Closed-=HintClosed;
			events.DocumentOpened-=Opened;
			events.DocumentClosed-=Closed;
			events.DocumentRenamed-=Renamed;
		}
	}
}
