/*
 * Parses INI-like ltx text from an ANTLR token stream into '[name]' sections holding key '=' value
 * lines and bare value lines. It builds a flat, nil-rooted tree for each rule and reports the
 * structure through overridable hooks. script is the entry point and chooses between a file of
 * bracketed sections and a headerless run of commands. Each section calls BeginSection, then one
 * AddAssignment or AddDeclaration per non-blank command, then EndSection. Right-hand sides are
 * split into a '|'-separated array or a ','-separated list, and the kind strings gathered on the
 * way reach the hooks. Fixed lookahead tests, four table-driven DFAs and one syntactic predicate
 * choose alternatives; while backtracking, rules set failed instead of throwing and skip every
 * hook and all tree building.
 */
namespace TestApp.ltxInterpreter

{

using System;
using System.Collections.Generic;
using Antlr.Runtime;
using IDictionary = System.Collections.IDictionary;
using Antlr.Runtime.Tree;

public partial class ltxParser : Parser {
	/// <summary>
	/// Indexed by token type. The named constants below cover types 4 to 13, while punctuation
	/// types 14 to 28 have no constant and are tested by raw number throughout the rules, so this
	/// array is the key for reading them: 14 is ':', 15 '[', 16 ']', 17 ',', 18 '=', 19 '|', 20
	/// '%', 21 '{', 22 '}', 23 '+', 24 '-', 25 '!', 26 '(', 27 ')' and 28 '~'. These numbers must
	/// match the types the token stream delivers.
	/// </summary>
	public static readonly string[] tokenNames = new string[] {
		"<invalid>", "<EOR>", "<DOWN>", "<UP>", "NL", "Var", "Time", "Num", "String", "Comment", "NumSign", "Digit", "Alpha", "WS", "':'", "'['", "']'", "','", "'='", "'|'", "'%'", "'{'", "'}'", "'+'", "'-'", "'!'", "'('", "')'", "'~'"
	};
	/// <summary>
	/// Many rules test ranges rather than single types, relying on this numbering. For example,
	/// NL..String (4 to 8) means NL, Var, Time, Num or String, and NL..WS (4 to 13) means every
	/// named type. Renumbering any of these values would silently change which tokens those range
	/// tests accept.
	/// </summary>
	public const int Alpha = 12;
	public const int WS = 13;
	public const int Num = 7;
	public const int NumSign = 10;
	public const int Comment = 9;
	public const int Time = 6;
	public const int String = 8;
	public const int NL = 4;
	public const int Digit = 11;
	/// <summary>
	/// script ends each alternative with a Match on this type. That Match makes a stray token left
	/// after the last section or command an error, rather than letting it be ignored.
	/// </summary>
	public const int EOF = -1;
	public const int Var = 5;


	/// <summary>
	/// InitializeCyclicDFAs must run before any rule, because script, sectionType, list and expr
	/// call Predict on the dfa fields it fills in.
	/// </summary>
	public ltxParser(ITokenStream input)
		: base(input) {
		InitializeCyclicDFAs();
		ruleMemo = new IDictionary[21];
	}

	/// <summary>
	/// Every rule creates nodes and attaches children through this adaptor, and a caller attaches
	/// each subrule's tree with the same adaptor. Replace it through TreeAdaptor before calling
	/// script, not during a parse.
	/// </summary>
	protected ITreeAdaptor adaptor = new CommonTreeAdaptor();

	public ITreeAdaptor TreeAdaptor {
		get { return this.adaptor; }
		set { this.adaptor = value; }
	}

	/// <summary>
	/// The runtime uses this when formatting error messages. Names are looked up by token type, so
	/// tokenNames must stay aligned with the constants and the raw numbers used in the rules.
	/// </summary>
	override public string[] TokenNames {
		get { return ltxParser.tokenNames; }
	}

	override public string GrammarFileName {
		get { return "C:\\Users\\Galmetra\\Files\\Programming\\Stalker Mod Manager\\utilities\\contextual merging\\Ltx Checker\\grammar\\ltx.g"; }
	}


	#region Rules

	/// <summary>
	/// Carries the rule's start and stop tokens inherited from ParserRuleReturnScope, plus the
	/// finished tree. Every *_return class below has this shape, and some add the attribute their
	/// rule computes.
	/// </summary>
	public class script_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "script"
	public ltxParser.script_return script() // throws RecognitionException [1]
	{   
		// Entry point for a whole input. Alternative 1 takes optional blank lines, then one or
		// more sections, then EOF. Alternative 2 takes headerless commands, then EOF. On a
		// RecognitionException the error is reported, Recover skips input, and retval is returned
		// with its tree left null, because the tree is assigned only on the success path.
		ltxParser.script_return retval = new ltxParser.script_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken NL1 = null;
		IToken EOF3 = null;
		IToken EOF5 = null;
		ltxParser.section_return section2 = default(ltxParser.section_return);

		ltxParser.noSection_return noSection4 = default(ltxParser.noSection_return);


		object NL1_tree=null;
		object EOF3_tree=null;
		object EOF5_tree=null;

		try 
		{
			int alt3 = 2;
			// Both alternatives may begin with blank lines, since a headerless command may itself
			// be a bare NL. One token of lookahead cannot decide between them, so dfa3 reads
			// further ahead to choose.
			alt3 = dfa3.Predict(input);
			switch (alt3) 
			{
			case 1 :
				{
				// The nil root collects children in match order. RulePostProcessing later reduces
				// it, for example to its only child when there is exactly one.
				root_0 = (object)adaptor.GetNilNode();

				do 
				{
					int alt1 = 2;
					int LA1_0 = input.LA(1);

					// Blank lines before the first header are matched here and kept in the tree,
					// but they cause no hook call.
					if ( (LA1_0 == NL) )
					{
						alt1 = 1;
					}

					if (alt1 != 1) break;

					NL1 = input.LT(1);
					Match(input,NL,FOLLOW_NL_in_script47); if (failed) return retval;
					// Tokens become tree nodes only when backtracking is 0, so a speculative pass
					// allocates no nodes.
					if ( backtracking == 0 ) {NL1_tree = (object)adaptor.Create(NL1);
						adaptor.AddChild(root_0, NL1_tree);
					}
				} while (true);

				int cnt2 = 0;
				do 
				{
					int alt2 = 2;
					int LA2_0 = input.LA(1);

					// Token 15 is '['. At least one section is required: if none is found, cnt2 is
					// still 0, and the loop throws EarlyExitException, or only sets failed while
					// backtracking.
					if ( (LA2_0 == 15) )
					{
						alt2 = 1;
					}

					if (alt2 != 1)
					{
					    if (cnt2 >= 1) break;
					    // While backtracking inside a predicate, an error is signalled by setting
					    // failed and returning, not by throwing, so the predicate can rewind
					    // cheaply. Every rule below repeats this two-way pattern.
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee2 =
								new EarlyExitException(2, input);
							throw eee2;
					}

					// PushFollow records the follow set that error recovery uses inside the called
					// rule, and the decrement right after the call pops it. Each call site pairs
					// the two. A missing pop would leave recovery resynchronising against stale
					// sets.
					PushFollow(FOLLOW_section_in_script50);
					section2 = section();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, section2.Tree);

					cnt2++;
				} while (true);

				EOF3 = input.LT(1);
				// The section loop must stop exactly at end of input. A token that no section or
				// command can start with, such as a stray ']', fails this match and is reported.
				Match(input,EOF,FOLLOW_EOF_in_script53); if (failed) return retval;
				if ( backtracking == 0 ) {EOF3_tree = (object)adaptor.Create(EOF3);
					adaptor.AddChild(root_0, EOF3_tree);
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_noSection_in_script58);
				noSection4 = noSection();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, noSection4.Tree);
				EOF5 = input.LT(1);
				Match(input,EOF,FOLLOW_EOF_in_script60); if (failed) return retval;
				if ( backtracking == 0 ) {EOF5_tree = (object)adaptor.Create(EOF5);
					adaptor.AddChild(root_0, EOF5_tree);
				}

				}
				break;

			}
			// LT(-1) is the last token consumed, so start..stop spans exactly the tokens this rule
			// matched. SetTokenBoundaries stores that span on the tree.
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			// Recover skips tokens toward the current follow sets, and the caller goes on normally
			// with the returned retval. A malformed line therefore does not stop later lines and
			// sections from reaching the hooks.
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "script"

	public class section_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "section"
	public ltxParser.section_return section() // throws RecognitionException [1]
	{   
		// Parses one header and the commands under it. Alternative 1 is '[' name ']' ':' type-list
		// NL and passes the type text to BeginSection. Alternative 2 is '[' name ']' followed by
		// any other tokens up to NL; it keeps those tokens in the tree only and passes an empty
		// type. Both take commands until the next '[' or another non-command token, then call
		// EndSection.
		ltxParser.section_return retval = new ltxParser.section_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal7 = null;
		IToken NL9 = null;
		IToken set10 = null;
		IToken set12 = null;
		IToken NL13 = null;
		ltxParser.sectionName_return sectionName6 = default(ltxParser.sectionName_return);

		ltxParser.sectionType_return sectionType8 = default(ltxParser.sectionType_return);

		ltxParser.command_return command11 = default(ltxParser.command_return);

		ltxParser.sectionName_return sectionName14 = default(ltxParser.sectionName_return);

		ltxParser.command_return command15 = default(ltxParser.command_return);


		object char_literal7_tree=null;
		object NL9_tree=null;
		object NL13_tree=null;

		try 
		{
			int alt8 = 2;
			int LA8_0 = input.LA(1);

			// The choice uses fixed lookahead over four tokens: '[', then exactly one Num, Var,
			// String or Time, then ']', then ':' for alternative 1 or any other real token for
			// alternative 2. For example, '[wpn]:base' picks 1, while '[wpn] x' or '[wpn]'
			// followed by NL picks 2. If the fourth token is EOF, neither alternative matches.
			if ( (LA8_0 == 15) )
			{
				switch ( input.LA(2) ) 
				{
				case Num:
					{
					int LA8_2 = input.LA(3);

					if ( (LA8_2 == 16) )
					{
						int LA8_6 = input.LA(4);

						// These ranges cover types 4 to 13 and 15 to 28, which is every token type
						// except ':' (14); EOF (-1) is also outside them.
						if ( ((LA8_6 >= NL && LA8_6 <= WS) || (LA8_6 >= 15 && LA8_6 <= 28)) )
						{
							alt8 = 2;
						}
						else if ( (LA8_6 == 14) )
						{
							alt8 = 1;
						}
						else 
						{
						    if (backtracking > 0) {failed = true; return retval;}
						    NoViableAltException nvae_d8s6 =
						        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 6, input);

						    throw nvae_d8s6;
						}
					}
					else 
					{
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d8s2 =
					        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 2, input);

					    throw nvae_d8s2;
					}
					}
					break;
				// The Var, String and Time branches repeat the Num branch exactly; only the state
				// numbers in the exception messages differ.
				case Var:
					{
					int LA8_3 = input.LA(3);

					if ( (LA8_3 == 16) )
					{
						int LA8_6 = input.LA(4);

						if ( ((LA8_6 >= NL && LA8_6 <= WS) || (LA8_6 >= 15 && LA8_6 <= 28)) )
						{
							alt8 = 2;
						}
						else if ( (LA8_6 == 14) )
						{
							alt8 = 1;
						}
						else 
						{
						    if (backtracking > 0) {failed = true; return retval;}
						    NoViableAltException nvae_d8s6 =
						        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 6, input);

						    throw nvae_d8s6;
						}
					}
					else 
					{
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d8s3 =
					        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 3, input);

					    throw nvae_d8s3;
					}
					}
					break;
				case String:
					{
					int LA8_4 = input.LA(3);

					if ( (LA8_4 == 16) )
					{
						int LA8_6 = input.LA(4);

						if ( ((LA8_6 >= NL && LA8_6 <= WS) || (LA8_6 >= 15 && LA8_6 <= 28)) )
						{
							alt8 = 2;
						}
						else if ( (LA8_6 == 14) )
						{
							alt8 = 1;
						}
						else 
						{
						    if (backtracking > 0) {failed = true; return retval;}
						    NoViableAltException nvae_d8s6 =
						        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 6, input);

						    throw nvae_d8s6;
						}
					}
					else 
					{
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d8s4 =
					        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 4, input);

					    throw nvae_d8s4;
					}
					}
					break;
				case Time:
					{
					int LA8_5 = input.LA(3);

					if ( (LA8_5 == 16) )
					{
						int LA8_6 = input.LA(4);

						if ( ((LA8_6 >= NL && LA8_6 <= WS) || (LA8_6 >= 15 && LA8_6 <= 28)) )
						{
							alt8 = 2;
						}
						else if ( (LA8_6 == 14) )
						{
							alt8 = 1;
						}
						else 
						{
						    if (backtracking > 0) {failed = true; return retval;}
						    NoViableAltException nvae_d8s6 =
						        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 6, input);

						    throw nvae_d8s6;
						}
					}
					else 
					{
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d8s5 =
					        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 5, input);

					    throw nvae_d8s5;
					}
					}
					break;
				// The name must be one value token, so '[]', '[[' or '[a b]' ends in
				// NoViableAltException here or at the third-token test.
				default:
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d8s1 =
				        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 1, input);

				    throw nvae_d8s1;
				}
			}
			else 
			{
			    // script calls section only after seeing token 15, so this branch is not taken on
			    // that path.
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d8s0 =
			        new NoViableAltException("33:1: section : ( sectionName ':' sectionType NL ( command )* | sectionName (~ ( ':' | NL ) (~ NL )* )? NL ( command )* );", 8, 0, input);

			    throw nvae_d8s0;
			}

			switch (alt8) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				// BeginSection is called only after the header's own NL has been matched, so the
				// hook is reached once the full header line has been read.
				PushFollow(FOLLOW_sectionName_in_section71);
				sectionName6 = sectionName();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionName6.Tree);
				char_literal7 = input.LT(1);
				Match(input,14,FOLLOW_14_in_section73); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal7_tree = (object)adaptor.Create(char_literal7);
					adaptor.AddChild(root_0, char_literal7_tree);
				}
				PushFollow(FOLLOW_sectionType_in_section75);
				sectionType8 = sectionType();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionType8.Tree);
				NL9 = input.LT(1);
				Match(input,NL,FOLLOW_NL_in_section77); if (failed) return retval;
				if ( backtracking == 0 ) {NL9_tree = (object)adaptor.Create(NL9);
					adaptor.AddChild(root_0, NL9_tree);
				}
				if ( backtracking == 0 ) {
					  // The name is the text of the single token inside the brackets. The type is
					  // the source text from the first to the last token of sectionType, commas
					  // included. The line is that of the '[' token. For '[wpn]:base,extra' the
					  // hook receives 'wpn', 'base,extra' and the header's line.
					  BeginSection((sectionName6 != null ? sectionName6.value : null), input.ToString(sectionType8.start,sectionType8.stop), (sectionName6 != null ? ((IToken)sectionName6.start).Line : 0));
				}
				do 
				{
					int alt4 = 2;
					int LA4_0 = input.LA(1);

					// A command can start with NL, Var, Time, Num or String (4 to 8), '%' (20) or
					// '{' (21). Any other token ends the section, and the usual one is the '[' of
					// the next header.
					if ( ((LA4_0 >= NL && LA4_0 <= String) || (LA4_0 >= 20 && LA4_0 <= 21)) )
					{
						alt4 = 1;
					}

					if (alt4 != 1) break;

					PushFollow(FOLLOW_command_in_section81);
					command11 = command();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, command11.Tree);
				} while (true);

				if ( backtracking == 0 ) {
					  // EndSection is called once the command loop ends, before script moves on to
					  // the next header, so each BeginSection from this alternative is followed by
					  // its EndSection.
					  EndSection();
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_sectionName_in_section89);
				sectionName14 = sectionName();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionName14.Tree);
				// The optional tail must begin with a token other than NL or ':' (types 5 to 13
				// and 15 to 28). '[wpn] foo : bar' therefore opens section 'wpn' with an empty
				// type; its extra tokens go into the tree only.
				int alt6 = 2;
				int LA6_0 = input.LA(1);

				if ( ((LA6_0 >= Var && LA6_0 <= WS) || (LA6_0 >= 15 && LA6_0 <= 28)) )
				{
					alt6 = 1;
				}
				switch (alt6) 
				{
				    case 1 :
				        {
				        	set10 = input.LT(1);
				        	if ( (input.LA(1) >= Var && input.LA(1) <= WS) || (input.LA(1) >= 15 && input.LA(1) <= 28) ) 
				        	{
				        	    input.Consume();
				        	    if ( backtracking == 0 ) adaptor.AddChild(root_0, adaptor.Create(set10));
				        	    // Consuming a token of the expected set clears any pending
				        	    // error-recovery mode and the failed flag, which is the same
				        	    // effect a successful Match has.
				        	    errorRecovery = false;failed = false;
				        	}
				        	else 
				        	{
				        	    if (backtracking > 0) {failed = true; return retval;}
				        	    MismatchedSetException mse = new MismatchedSetException(null,input);
				        	    RecoverFromMismatchedSet(input, mse, FOLLOW_set_in_section92);    throw mse;
				        	}

				        	do 
				        	{
				        	    int alt5 = 2;
				        	    int LA5_0 = input.LA(1);

				        	    // Types 5 to 28 are every token except NL and EOF, so after its
				        	    // first token the tail takes everything up to the line break, ':'
				        	    // included.
				        	    if ( ((LA5_0 >= Var && LA5_0 <= 28)) )
				        	    {
				        	        alt5 = 1;
				        	    }

				        	    if (alt5 != 1) break;

				        	    set12 = input.LT(1);
				        	    if ( (input.LA(1) >= Var && input.LA(1) <= 28) ) 
				        	    {
				        	        input.Consume();
				        	        if ( backtracking == 0 ) adaptor.AddChild(root_0, adaptor.Create(set12));
				        	        errorRecovery = false;failed = false;
				        	    }
				        	    else 
				        	    {
				        	        if (backtracking > 0) {failed = true; return retval;}
				        	        MismatchedSetException mse = new MismatchedSetException(null,input);
				        	        RecoverFromMismatchedSet(input, mse, FOLLOW_set_in_section99);    throw mse;
				        	    }
				        	} while (true);

				        }
				        break;

				}

				NL13 = input.LT(1);
				Match(input,NL,FOLLOW_NL_in_section105); if (failed) return retval;
				if ( backtracking == 0 ) {NL13_tree = (object)adaptor.Create(NL13);
					adaptor.AddChild(root_0, NL13_tree);
				}
				if ( backtracking == 0 ) {
					  // An untyped header passes the empty string as its type, not null.
					  BeginSection((sectionName14 != null ? sectionName14.value : null), "", (sectionName14 != null ? ((IToken)sectionName14.start).Line : 0));
				}
				do 
				{
					int alt7 = 2;
					int LA7_0 = input.LA(1);

					if ( ((LA7_0 >= NL && LA7_0 <= String) || (LA7_0 >= 20 && LA7_0 <= 21)) )
					{
						alt7 = 1;
					}

					if (alt7 != 1) break;

					PushFollow(FOLLOW_command_in_section109);
					command15 = command();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, command15.Tree);
				} while (true);

				if ( backtracking == 0 ) {
					  EndSection();
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "section"

	public class noSection_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "noSection"
	public ltxParser.noSection_return noSection() // throws RecognitionException [1]
	{   
		ltxParser.noSection_return retval = new ltxParser.noSection_return();
		retval.start = input.LT(1);

		object root_0 = null;

		ltxParser.command_return command16 = default(ltxParser.command_return);



		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			if ( backtracking == 0 ) {
				  BeginSection("<no-section>", "", 0);
			}
			do 
			{
				int alt9 = 2;
				int LA9_0 = input.LA(1);

				// This is the same command start set that section uses. The loop ends at the first
				// token outside it, which on this path must be EOF for script's match to succeed.
				if ( ((LA9_0 >= NL && LA9_0 <= String) || (LA9_0 >= 20 && LA9_0 <= 21)) )
				{
					alt9 = 1;
				}

				if (alt9 != 1) break;

				PushFollow(FOLLOW_command_in_noSection126);
				command16 = command();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, command16.Tree);
			} while (true);

			if ( backtracking == 0 ) {
				  EndSection();
			}

			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "noSection"

	public class sectionName_return : ParserRuleReturnScope {
		public string value;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "sectionName"
	public ltxParser.sectionName_return sectionName() // throws RecognitionException [1]
	{   
		// Matches '[' value ']' and exposes the text of the token between the brackets as value;
		// the brackets stay in the tree but not in value. For '[wpn]', value is 'wpn'. value stays
		// null if the rule fails or runs while backtracking.
		ltxParser.sectionName_return retval = new ltxParser.sectionName_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal17 = null;
		IToken char_literal19 = null;
		ltxParser.value_return value18 = default(ltxParser.value_return);


		object char_literal17_tree=null;
		object char_literal19_tree=null;

		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			char_literal17 = input.LT(1);
			Match(input,15,FOLLOW_15_in_sectionName144); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal17_tree = (object)adaptor.Create(char_literal17);
				adaptor.AddChild(root_0, char_literal17_tree);
			}
			PushFollow(FOLLOW_value_in_sectionName148);
			value18 = value();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, value18.Tree);
			char_literal19 = input.LT(1);
			Match(input,16,FOLLOW_16_in_sectionName150); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal19_tree = (object)adaptor.Create(char_literal19);
				adaptor.AddChild(root_0, char_literal19_tree);
			}
			if ( backtracking == 0 ) {
				  retval.value = input.ToString(value18.start,value18.stop);
			}

			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "sectionName"

	public class sectionType_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "sectionType"
	public ltxParser.sectionType_return sectionType() // throws RecognitionException [1]
	{   
		// Accepts a Var, then any number of groups made of one or more commas and another Var,
		// then optional trailing commas. So 'base', 'a,b', 'a,,b' and 'a,b,' all parse, and each
		// comma becomes its own tree node. Callers use only the covered source text, which section
		// passes to BeginSection.
		ltxParser.sectionType_return retval = new ltxParser.sectionType_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken Var20 = null;
		IToken char_literal21 = null;
		IToken Var22 = null;
		IToken char_literal23 = null;

		object Var20_tree=null;
		object char_literal21_tree=null;
		object Var22_tree=null;
		object char_literal23_tree=null;

		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			Var20 = input.LT(1);
			Match(input,Var,FOLLOW_Var_in_sectionType163); if (failed) return retval;
			if ( backtracking == 0 ) {Var20_tree = (object)adaptor.Create(Var20);
				adaptor.AddChild(root_0, Var20_tree);
			}
			do 
			{
				int alt11 = 2;
				// Both another group and the trailing-comma loop start with ',', so a single token
				// cannot separate them. dfa11 looks past the commas to see whether a Var follows.
				// Without that, trailing commas would enter a group and then fail on the NL where
				// a Var is required.
				alt11 = dfa11.Predict(input);
				if (alt11 != 1) break;

				int cnt10 = 0;
				do 
				{
					int alt10 = 2;
					int LA10_0 = input.LA(1);

					if ( (LA10_0 == 17) )
					{
						alt10 = 1;
					}

					if (alt10 != 1)
					{
					    // Each group needs at least one comma. cnt10 counts them, and a group
					    // whose first token is not ',' raises EarlyExitException.
					    if (cnt10 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee10 =
								new EarlyExitException(10, input);
							throw eee10;
					}

					char_literal21 = input.LT(1);
					Match(input,17,FOLLOW_17_in_sectionType166); if (failed) return retval;
					if ( backtracking == 0 ) {char_literal21_tree = (object)adaptor.Create(char_literal21);
						adaptor.AddChild(root_0, char_literal21_tree);
					}

					cnt10++;
				} while (true);

				Var22 = input.LT(1);
				Match(input,Var,FOLLOW_Var_in_sectionType169); if (failed) return retval;
				if ( backtracking == 0 ) {Var22_tree = (object)adaptor.Create(Var22);
					adaptor.AddChild(root_0, Var22_tree);
				}
			} while (true);

			// Trailing commas after the last Var are taken here. This is why dfa11 must not enter
			// a group whose commas are not followed by a Var.
			do 
			{
				int alt12 = 2;
				int LA12_0 = input.LA(1);

				if ( (LA12_0 == 17) )
				{
					alt12 = 1;
				}

				if (alt12 != 1) break;

				char_literal23 = input.LT(1);
				Match(input,17,FOLLOW_17_in_sectionType173); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal23_tree = (object)adaptor.Create(char_literal23);
					adaptor.AddChild(root_0, char_literal23_tree);
				}
			} while (true);


			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "sectionType"

	public class command_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "command"
	public ltxParser.command_return command() // throws RecognitionException [1]
	{   
		// Handles one logical line: an assignment followed by NL, a declaration followed by NL, or
		// a bare NL for a blank line. Only the first two lead to a hook call. The NL is matched
		// here, so assignment and declaration both stop just before the line break.
		ltxParser.command_return retval = new ltxParser.command_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken NL26 = null;
		IToken NL28 = null;
		IToken NL29 = null;
		ltxParser.assignment_return assignment27 = default(ltxParser.assignment_return);

		ltxParser.declaration_return declaration25 = default(ltxParser.declaration_return);


		object NL26_tree=null;
		object NL28_tree=null;
		object NL29_tree=null;

		try 
		{
			int alt13 = 3;
			// When the first token is Var, Time or Num, the second token decides: '=' (18) means
			// assignment, and a token that can continue a value line means declaration. For
			// example, 'hit = 5' is an assignment, while 'hit 5' or 'hit' alone is a declaration.
			// String, '%' and '{' can start only a declaration, because a key is never one of
			// them.
			switch ( input.LA(1) ) 
			{
			case Var:
				{
				int LA13_1 = input.LA(2);

				// Only after a Var is '[' (15) accepted as the second token, because only a Var
				// can begin a texture item such as 'tex[a]' in a list. After Time or Num, a '[' is
				// rejected.
				if ( ((LA13_1 >= NL && LA13_1 <= String) || LA13_1 == 15 || LA13_1 == 17 || (LA13_1 >= 19 && LA13_1 <= 21)) )
				{
					alt13 = 2;
				}
				else if ( (LA13_1 == 18) )
				{
					alt13 = 1;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d13s1 =
				        new NoViableAltException("50:1: command : ( assignment NL | declaration NL | NL );", 13, 1, input);

				    throw nvae_d13s1;
				}
				}
				break;
			case Time:
				{
				int LA13_2 = input.LA(2);

				if ( ((LA13_2 >= NL && LA13_2 <= String) || LA13_2 == 17 || (LA13_2 >= 19 && LA13_2 <= 21)) )
				{
					alt13 = 2;
				}
				else if ( (LA13_2 == 18) )
				{
					alt13 = 1;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d13s2 =
				        new NoViableAltException("50:1: command : ( assignment NL | declaration NL | NL );", 13, 2, input);

				    throw nvae_d13s2;
				}
				}
				break;
			case Num:
				{
				int LA13_3 = input.LA(2);

				if ( ((LA13_3 >= NL && LA13_3 <= String) || LA13_3 == 17 || (LA13_3 >= 19 && LA13_3 <= 21)) )
				{
					alt13 = 2;
				}
				else if ( (LA13_3 == 18) )
				{
					alt13 = 1;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d13s3 =
				        new NoViableAltException("50:1: command : ( assignment NL | declaration NL | NL );", 13, 3, input);

				    throw nvae_d13s3;
				}
				}
				break;
			case String:
			case 20:
			case 21:
				{
				alt13 = 2;
				}
				break;
			case NL:
				{
				alt13 = 3;
				}
				break;
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d13s0 =
			        new NoViableAltException("50:1: command : ( assignment NL | declaration NL | NL );", 13, 0, input);

			    throw nvae_d13s0;
			}

			switch (alt13) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_assignment_in_command185);
				assignment27 = assignment();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, assignment27.Tree);
				NL28 = input.LT(1);
				Match(input,NL,FOLLOW_NL_in_command187); if (failed) return retval;
				if ( backtracking == 0 ) {NL28_tree = (object)adaptor.Create(NL28);
					adaptor.AddChild(root_0, NL28_tree);
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_declaration_in_command192);
				declaration25 = declaration();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, declaration25.Tree);
				NL26 = input.LT(1);
				Match(input,NL,FOLLOW_NL_in_command194); if (failed) return retval;
				if ( backtracking == 0 ) {NL26_tree = (object)adaptor.Create(NL26);
					adaptor.AddChild(root_0, NL26_tree);
				}

				}
				break;
			case 3 :
				{
				root_0 = (object)adaptor.GetNilNode();

				NL29 = input.LT(1);
				Match(input,NL,FOLLOW_NL_in_command199); if (failed) return retval;
				if ( backtracking == 0 ) {NL29_tree = (object)adaptor.Create(NL29);
					adaptor.AddChild(root_0, NL29_tree);
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "command"

	public class assignment_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "assignment"
	public ltxParser.assignment_return assignment() // throws RecognitionException [1]
	{   
		// Parses a key, '=' and an optional right side, choosing by the third token: a value
		// token, '%' or '{' means a right side follows, and NL means it is empty. 'a = 1' calls
		// AddAssignment with 'a', 'var', '1', ['expr'] and the key's line. 'a =' calls it with ''
		// and an empty list.
		ltxParser.assignment_return retval = new ltxParser.assignment_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal31 = null;

		IToken char_literal33 = null;
		ltxParser.lValue_return lValue30 = default(ltxParser.lValue_return);

		ltxParser.rValue_return rValue32 = default(ltxParser.rValue_return);

		ltxParser.lValue_return lValue34 = default(ltxParser.lValue_return);


		object char_literal31_tree=null;
		object char_literal33_tree=null;

		try 
		{
			int alt14 = 2;
			switch ( input.LA(1) ) 
			{
			case Var:
				{
				int LA14_1 = input.LA(2);

				if ( (LA14_1 == 18) )
				{
					// This third-token test separates the two alternatives. The Time and Num
					// branches below repeat it exactly.
					switch ( input.LA(3) ) 
					{
					case Var:
					case Time:
					case Num:
					case String:
					case 20:
					case 21:
						{
						alt14 = 1;
						}
						break;
					case NL:
						{
						alt14 = 2;
						}
						break;
					// A key and '=' followed by any other token, such as ',' or '|', is neither
					// form, so 'a = ,b' is rejected here.
					default:
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d14s4 =
					        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 4, input);

					    throw nvae_d14s4;
					}

				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d14s1 =
				        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 1, input);

				    throw nvae_d14s1;
				}
				}
				break;
			case Time:
				{
				int LA14_2 = input.LA(2);

				if ( (LA14_2 == 18) )
				{
					switch ( input.LA(3) ) 
					{
					case Var:
					case Time:
					case Num:
					case String:
					case 20:
					case 21:
						{
						alt14 = 1;
						}
						break;
					case NL:
						{
						alt14 = 2;
						}
						break;
					default:
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d14s4 =
					        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 4, input);

					    throw nvae_d14s4;
					}

				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d14s2 =
				        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 2, input);

				    throw nvae_d14s2;
				}
				}
				break;
			case Num:
				{
				int LA14_3 = input.LA(2);

				if ( (LA14_3 == 18) )
				{
					switch ( input.LA(3) ) 
					{
					case Var:
					case Time:
					case Num:
					case String:
					case 20:
					case 21:
						{
						alt14 = 1;
						}
						break;
					case NL:
						{
						alt14 = 2;
						}
						break;
					default:
					    if (backtracking > 0) {failed = true; return retval;}
					    NoViableAltException nvae_d14s4 =
					        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 4, input);

					    throw nvae_d14s4;
					}

				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d14s3 =
				        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 3, input);

				    throw nvae_d14s3;
				}
				}
				break;
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d14s0 =
			        new NoViableAltException("56:1: assignment : ( lValue '=' rValue | lValue '=' );", 14, 0, input);

			    throw nvae_d14s0;
			}

			switch (alt14) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_lValue_in_assignment210);
				lValue30 = lValue();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, lValue30.Tree);
				char_literal31 = input.LT(1);
				Match(input,18,FOLLOW_18_in_assignment212); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal31_tree = (object)adaptor.Create(char_literal31);
					adaptor.AddChild(root_0, char_literal31_tree);
				}
				PushFollow(FOLLOW_rValue_in_assignment214);
				rValue32 = rValue();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, rValue32.Tree);
				if ( backtracking == 0 ) {
					  // Each text comes from the token span of its subrule, and the line is that
					  // of the key token. For 'a = 1,2', rValue is '1,2' and TypeList comes from
					  // list as ['num','num'].
					  AddAssignment(input.ToString(lValue30.start,lValue30.stop), (lValue30 != null ? lValue30.ValueType : null), input.ToString(rValue32.start,rValue32.stop), (rValue32 != null ? rValue32.TypeList : null), (lValue30 != null ? ((IToken)lValue30.start).Line : 0));
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_lValue_in_assignment221);
				lValue34 = lValue();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, lValue34.Tree);
				char_literal33 = input.LT(1);
				Match(input,18,FOLLOW_18_in_assignment223); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal33_tree = (object)adaptor.Create(char_literal33);
					adaptor.AddChild(root_0, char_literal33_tree);
				}
				if ( backtracking == 0 ) {
					  // The missing right side is passed as an empty string and a new empty list,
					  // not as nulls.
					  AddAssignment(input.ToString(lValue34.start,lValue34.stop), (lValue34 != null ? lValue34.ValueType : null), "", new List<string>(), (lValue34 != null ? ((IToken)lValue34.start).Line : 0));
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "assignment"

	public class declaration_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "declaration"
	public ltxParser.declaration_return declaration() // throws RecognitionException [1]
	{   
		// Handles a line that is only a right-hand side, with no key and no '='. Its source text,
		// its type list and the line of its first token go to AddDeclaration. For example, 'a|b'
		// is passed with ['expr','expr'].
		ltxParser.declaration_return retval = new ltxParser.declaration_return();
		retval.start = input.LT(1);

		object root_0 = null;

		ltxParser.rValue_return rValue35 = default(ltxParser.rValue_return);



		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			PushFollow(FOLLOW_rValue_in_declaration244);
			rValue35 = rValue();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, rValue35.Tree);
			if ( backtracking == 0 ) {
				 AddDeclaration(input.ToString(rValue35.start,rValue35.stop), (rValue35 != null ? rValue35.TypeList : null), (rValue35 != null ? ((IToken)rValue35.start).Line : 0)); 
			}

			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "declaration"

	public class lValue_return : ParserRuleReturnScope {
		public string ValueType;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "lValue"
	public ltxParser.lValue_return lValue() // throws RecognitionException [1]
	{   
		// A key is one Var, Time or Num token, and ValueType records which: 'var', 'time' or
		// 'num'. A line that starts with a String never reaches this rule, because command sends
		// it to declaration.
		ltxParser.lValue_return retval = new ltxParser.lValue_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken Var36 = null;
		IToken Time37 = null;
		IToken Num38 = null;

		object Var36_tree=null;
		object Time37_tree=null;
		object Num38_tree=null;

		try 
		{
			int alt15 = 3;
			switch ( input.LA(1) ) 
			{
			case Var:
				{
				alt15 = 1;
				}
				break;
			case Time:
				{
				alt15 = 2;
				}
				break;
			case Num:
				{
				alt15 = 3;
				}
				break;
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d15s0 =
			        new NoViableAltException("65:1: lValue returns [ string ValueType ] : ( Var | Time | Num );", 15, 0, input);

			    throw nvae_d15s0;
			}

			switch (alt15) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Var36 = input.LT(1);
				Match(input,Var,FOLLOW_Var_in_lValue261); if (failed) return retval;
				if ( backtracking == 0 ) {Var36_tree = (object)adaptor.Create(Var36);
					adaptor.AddChild(root_0, Var36_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "var"; 
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Time37 = input.LT(1);
				Match(input,Time,FOLLOW_Time_in_lValue269); if (failed) return retval;
				if ( backtracking == 0 ) {Time37_tree = (object)adaptor.Create(Time37);
					adaptor.AddChild(root_0, Time37_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "time"; 
				}

				}
				break;
			case 3 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Num38 = input.LT(1);
				Match(input,Num,FOLLOW_Num_in_lValue276); if (failed) return retval;
				if ( backtracking == 0 ) {Num38_tree = (object)adaptor.Create(Num38);
					adaptor.AddChild(root_0, Num38_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "num"; 
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "lValue"

	public class rValue_return : ParserRuleReturnScope {
		public List<string> TypeList;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "rValue"
	public ltxParser.rValue_return rValue() // throws RecognitionException [1]
	{   
		// Chooses between array ('|'-separated expressions) and list (','-separated items) mainly
		// from the second token. A ',' after the first token means list, and so does '[' after a
		// Var, which starts a texture item. NL, a value token, '|', '%' or '{' means array, and a
		// line starting with '%' or '{' is always an array. So '5' alone is an array with
		// ['expr'], while '5,6' is a list with ['num','num'].
		ltxParser.rValue_return retval = new ltxParser.rValue_return();
		retval.start = input.LT(1);

		object root_0 = null;

		ltxParser.array_return array39 = default(ltxParser.array_return);

		ltxParser.list_return list40 = default(ltxParser.list_return);



		try 
		{
			int alt16 = 2;
			switch ( input.LA(1) ) 
			{
			case Num:
				{
				int LA16_1 = input.LA(2);

				if ( ((LA16_1 >= NL && LA16_1 <= String) || (LA16_1 >= 19 && LA16_1 <= 21)) )
				{
					alt16 = 1;
				}
				else if ( (LA16_1 == 17) )
				{
					alt16 = 2;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d16s1 =
				        new NoViableAltException("71:1: rValue returns [ List<string> TypeList ] : ( array | list );", 16, 1, input);

				    throw nvae_d16s1;
				}
				}
				break;
			case Var:
				{
				int LA16_2 = input.LA(2);

				// Var is the only first token that can begin either a texture item such as
				// 'tex[x]' or a plain value, so this is the only branch that also accepts 15.
				if ( (LA16_2 == 15 || LA16_2 == 17) )
				{
					alt16 = 2;
				}
				else if ( ((LA16_2 >= NL && LA16_2 <= String) || (LA16_2 >= 19 && LA16_2 <= 21)) )
				{
					alt16 = 1;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d16s2 =
				        new NoViableAltException("71:1: rValue returns [ List<string> TypeList ] : ( array | list );", 16, 2, input);

				    throw nvae_d16s2;
				}
				}
				break;
			case String:
				{
				int LA16_3 = input.LA(2);

				if ( ((LA16_3 >= NL && LA16_3 <= String) || (LA16_3 >= 19 && LA16_3 <= 21)) )
				{
					alt16 = 1;
				}
				else if ( (LA16_3 == 17) )
				{
					alt16 = 2;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d16s3 =
				        new NoViableAltException("71:1: rValue returns [ List<string> TypeList ] : ( array | list );", 16, 3, input);

				    throw nvae_d16s3;
				}
				}
				break;
			case Time:
				{
				int LA16_4 = input.LA(2);

				if ( ((LA16_4 >= NL && LA16_4 <= String) || (LA16_4 >= 19 && LA16_4 <= 21)) )
				{
					alt16 = 1;
				}
				else if ( (LA16_4 == 17) )
				{
					alt16 = 2;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d16s4 =
				        new NoViableAltException("71:1: rValue returns [ List<string> TypeList ] : ( array | list );", 16, 4, input);

				    throw nvae_d16s4;
				}
				}
				break;
			case 20:
			case 21:
				{
				alt16 = 1;
				}
				break;
			// Any other first token, such as ']' or ':', cannot start a right-hand side.
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d16s0 =
			        new NoViableAltException("71:1: rValue returns [ List<string> TypeList ] : ( array | list );", 16, 0, input);

			    throw nvae_d16s0;
			}

			switch (alt16) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_array_in_rValue294);
				array39 = array();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, array39.Tree);
				if ( backtracking == 0 ) {
					 retval.TypeList = (array39 != null ? array39.TypeList : null); 
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_list_in_rValue301);
				list40 = list();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, list40.Tree);
				if ( backtracking == 0 ) {
					 retval.TypeList = (list40 != null ? list40.TypeList : null); 
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "rValue"

	public class array_return : ParserRuleReturnScope {
		public List<string> TypeList;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "array"
	public ltxParser.array_return array() // throws RecognitionException [1]
	{   
		// Adds one 'expr' entry per '|'-separated expression, so the list's length is the number
		// of alternatives and nothing more is recorded about each. For example, '{+a} x | y'
		// yields ['expr','expr'].
		ltxParser.array_return retval = new ltxParser.array_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal42 = null;
		ltxParser.expr_return expr41 = default(ltxParser.expr_return);

		ltxParser.expr_return expr43 = default(ltxParser.expr_return);


		object char_literal42_tree=null;


		// The list is created before the try, so it exists even when parsing fails. Entries are
		// added only when not backtracking.
		retval.TypeList = new List<string>();
		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			PushFollow(FOLLOW_expr_in_array327);
			expr41 = expr();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, expr41.Tree);
			if ( backtracking == 0 ) {
				  retval.TypeList.Add("expr"); 
			}
			do 
			{
				int alt17 = 2;
				int LA17_0 = input.LA(1);

				if ( (LA17_0 == 19) )
				{
					alt17 = 1;
				}

				if (alt17 != 1) break;

				char_literal42 = input.LT(1);
				Match(input,19,FOLLOW_19_in_array332); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal42_tree = (object)adaptor.Create(char_literal42);
					adaptor.AddChild(root_0, char_literal42_tree);
				}
				PushFollow(FOLLOW_expr_in_array334);
				expr43 = expr();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, expr43.Tree);
				if ( backtracking == 0 ) {
					  retval.TypeList.Add("expr"); 
				}
			} while (true);


			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "array"

	public class list_return : ParserRuleReturnScope {
		public List<string> TypeList;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "list"
	public ltxParser.list_return list() // throws RecognitionException [1]
	{   
		// Requires at least two items: one listItem, then one or more groups of commas each
		// followed by another item, then optional trailing commas. Each item's ItemType is
		// appended in order. For '1,,tex[a],' the result is ['num','texture-info'], because
		// repeated and trailing commas add no entries.
		ltxParser.list_return retval = new ltxParser.list_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal45 = null;
		IToken char_literal48 = null;
		ltxParser.listItem_return listItem44 = default(ltxParser.listItem_return);

		ltxParser.listItem_return nextItem = default(ltxParser.listItem_return);


		object char_literal45_tree=null;
		object char_literal48_tree=null;


		retval.TypeList = new List<string>();
		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			PushFollow(FOLLOW_listItem_in_list362);
			listItem44 = listItem();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, listItem44.Tree);
			if ( backtracking == 0 ) {
				  retval.TypeList.Add((listItem44 != null ? listItem44.ItemType : null)); 
			}
			int cnt20 = 0;
			do 
			{
				int alt20 = 2;
				// dfa19 decides whether the commas ahead lead to another item or are only
				// trailing. The first pass must find an item, as cnt20 enforces, so '5,' followed
				// by NL is routed here by rValue and then raises EarlyExitException.
				alt20 = dfa19.Predict(input);
				if (alt20 != 1)
				{
				    if (cnt20 >= 1) break;
				    if (backtracking > 0) {failed = true; return retval;}
						EarlyExitException eee20 =
							new EarlyExitException(19, input);
						throw eee20;
				}

				int cnt18 = 0;
				do 
				{
					int alt18 = 2;
					int LA18_0 = input.LA(1);

					if ( (LA18_0 == 17) )
					{
						alt18 = 1;
					}

					if (alt18 != 1)
					{
					    if (cnt18 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee18 =
								new EarlyExitException(18, input);
							throw eee18;
					}

					char_literal45 = input.LT(1);
					Match(input,17,FOLLOW_17_in_list367); if (failed) return retval;
					if ( backtracking == 0 ) {char_literal45_tree = (object)adaptor.Create(char_literal45);
						adaptor.AddChild(root_0, char_literal45_tree);
					}

					cnt18++;
				} while (true);

				PushFollow(FOLLOW_listItem_in_list372);
				nextItem = listItem();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, nextItem.Tree);
				if ( backtracking == 0 ) {
					  retval.TypeList.Add((nextItem != null ? nextItem.ItemType : null)); 
				}

				cnt20++;
			} while (true);

			// Trailing commas after the last item are consumed without adding to TypeList.
			do 
			{
				int alt21 = 2;
				int LA21_0 = input.LA(1);

				if ( (LA21_0 == 17) )
				{
					alt21 = 1;
				}

				if (alt21 != 1) break;

				char_literal48 = input.LT(1);
				Match(input,17,FOLLOW_17_in_list378); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal48_tree = (object)adaptor.Create(char_literal48);
					adaptor.AddChild(root_0, char_literal48_tree);
				}
			} while (true);


			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "list"

	public class listItem_return : ParserRuleReturnScope {
		public string ItemType;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "listItem"
	public ltxParser.listItem_return listItem() // throws RecognitionException [1]
	{   
		// A Time, Num or String token is always a plain value. A Var is a texture item when '['
		// follows it and a plain value when NL or ',' follows. After a Var, any other token, such
		// as '|' or '=', raises NoViableAltException.
		ltxParser.listItem_return retval = new ltxParser.listItem_return();
		retval.start = input.LT(1);

		object root_0 = null;

		ltxParser.value_return value49 = default(ltxParser.value_return);

		ltxParser.textureInfo_return textureInfo50 = default(ltxParser.textureInfo_return);



		try 
		{
			int alt22 = 2;
			int LA22_0 = input.LA(1);

			if ( ((LA22_0 >= Time && LA22_0 <= String)) )
			{
				alt22 = 1;
			}
			else if ( (LA22_0 == Var) )
			{
				int LA22_2 = input.LA(2);

				if ( (LA22_2 == 15) )
				{
					alt22 = 2;
				}
				else if ( (LA22_2 == NL || LA22_2 == 17) )
				{
					alt22 = 1;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    NoViableAltException nvae_d21s2 =
				        new NoViableAltException("93:1: listItem returns [ string ItemType ] : ( value | textureInfo );", 21, 2, input);

				    throw nvae_d21s2;
				}
			}
			else 
			{
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d21s0 =
			        new NoViableAltException("93:1: listItem returns [ string ItemType ] : ( value | textureInfo );", 21, 0, input);

			    throw nvae_d21s0;
			}
			switch (alt22) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_value_in_listItem395);
				value49 = value();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, value49.Tree);
				if ( backtracking == 0 ) {
					  // ItemType reuses value's 'num', 'var', 'string' or 'time', and texture
					  // items get 'texture-info' instead.
					  retval.ItemType = (value49 != null ? value49.ValueType : null);   
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_textureInfo_in_listItem408);
				textureInfo50 = textureInfo();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, textureInfo50.Tree);
				if ( backtracking == 0 ) {
					  retval.ItemType = "texture-info";   
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "listItem"

	public class textureInfo_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "textureInfo"
	public ltxParser.textureInfo_return textureInfo() // throws RecognitionException [1]
	{   
		// Matches Var '[' value ']', for example 'tex[abc]'. It returns only its tree, because
		// listItem records nothing beyond the fact that the item took this form.
		ltxParser.textureInfo_return retval = new ltxParser.textureInfo_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken Var51 = null;
		IToken char_literal52 = null;
		IToken char_literal54 = null;
		ltxParser.value_return value53 = default(ltxParser.value_return);


		object Var51_tree=null;
		object char_literal52_tree=null;
		object char_literal54_tree=null;

		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			Var51 = input.LT(1);
			Match(input,Var,FOLLOW_Var_in_textureInfo421); if (failed) return retval;
			if ( backtracking == 0 ) {Var51_tree = (object)adaptor.Create(Var51);
				adaptor.AddChild(root_0, Var51_tree);
			}
			char_literal52 = input.LT(1);
			Match(input,15,FOLLOW_15_in_textureInfo423); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal52_tree = (object)adaptor.Create(char_literal52);
				adaptor.AddChild(root_0, char_literal52_tree);
			}
			PushFollow(FOLLOW_value_in_textureInfo425);
			value53 = value();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, value53.Tree);
			char_literal54 = input.LT(1);
			Match(input,16,FOLLOW_16_in_textureInfo427); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal54_tree = (object)adaptor.Create(char_literal54);
				adaptor.AddChild(root_0, char_literal54_tree);
			}

			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "textureInfo"

	public class expr_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "expr"
	public ltxParser.expr_return expr() // throws RecognitionException [1]
	{   
		// Has six alternatives, as DFA27's Description lists: an optional value then a '{...}'
		// condition; a single value; '%' info portions '%'; a value then '%...%'; '%...%' followed
		// by another expr; or two or more values in a row. A Var can start alternatives 1, 2, 4
		// and 6, and '%' starts both 3 and 5, so dfa27 reads ahead as far as it must, across a
		// whole '%...%' group if needed.
		ltxParser.expr_return retval = new ltxParser.expr_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal55 = null;
		IToken char_literal60 = null;
		IToken char_literal63 = null;
		IToken char_literal65 = null;
		IToken char_literal67 = null;
		IToken char_literal70 = null;
		ltxParser.value_return value56 = default(ltxParser.value_return);

		ltxParser.ifExpr_return ifExpr57 = default(ltxParser.ifExpr_return);

		ltxParser.value_return value59 = default(ltxParser.value_return);

		ltxParser.infoPortion_return infoPortion61 = default(ltxParser.infoPortion_return);

		ltxParser.value_return value62 = default(ltxParser.value_return);

		ltxParser.infoPortion_return infoPortion64 = default(ltxParser.infoPortion_return);

		ltxParser.infoPortion_return infoPortion66 = default(ltxParser.infoPortion_return);

		ltxParser.expr_return expr68 = default(ltxParser.expr_return);

		ltxParser.value_return value69 = default(ltxParser.value_return);

		ltxParser.value_return value71 = default(ltxParser.value_return);


		object char_literal55_tree=null;
		object char_literal60_tree=null;
		object char_literal63_tree=null;
		object char_literal65_tree=null;
		object char_literal67_tree=null;
		object char_literal70_tree=null;

		try 
		{
			int alt27 = 6;
			alt27 = dfa27.Predict(input);
			switch (alt27) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				int alt23 = 2;
				int LA23_0 = input.LA(1);

				// In alternative 1 the leading value is taken only when the first token is a value
				// token; otherwise ifExpr starts directly at '{'.
				if ( ((LA23_0 >= Var && LA23_0 <= String)) )
				{
					alt23 = 1;
				}
				switch (alt23) 
				{
				    case 1 :
				        {
				        	PushFollow(FOLLOW_value_in_expr438);
				        	value56 = value();
				        	followingStackPointer_--;
				        	if (failed) return retval;
				        	if ( backtracking == 0 ) adaptor.AddChild(root_0, value56.Tree);

				        }
				        break;

				}

				PushFollow(FOLLOW_ifExpr_in_expr441);
				ifExpr57 = ifExpr();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, ifExpr57.Tree);

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_value_in_expr446);
				value59 = value();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, value59.Tree);

				}
				break;
			case 3 :
				{
				root_0 = (object)adaptor.GetNilNode();

				char_literal55 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr451); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal55_tree = (object)adaptor.Create(char_literal55);
					adaptor.AddChild(root_0, char_literal55_tree);
				}
				int cnt24 = 0;
				do 
				{
					int alt24 = 2;
					int LA24_0 = input.LA(1);

					// '%...%' needs at least one info portion, and each starts with '=' (18), '+',
					// '-' or '!' (23 to 25), or '~' (28). For example, '%+a =b%' parses, while
					// '%%' raises EarlyExitException.
					if ( (LA24_0 == 18 || (LA24_0 >= 23 && LA24_0 <= 25) || LA24_0 == 28) )
					{
						alt24 = 1;
					}

					if (alt24 != 1)
					{
					    if (cnt24 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee24 =
								new EarlyExitException(23, input);
							throw eee24;
					}

					PushFollow(FOLLOW_infoPortion_in_expr453);
					infoPortion61 = infoPortion();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, infoPortion61.Tree);

					cnt24++;
				} while (true);

				char_literal60 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr456); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal60_tree = (object)adaptor.Create(char_literal60);
					adaptor.AddChild(root_0, char_literal60_tree);
				}

				}
				break;
			case 4 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_value_in_expr461);
				value62 = value();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, value62.Tree);
				char_literal63 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr463); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal63_tree = (object)adaptor.Create(char_literal63);
					adaptor.AddChild(root_0, char_literal63_tree);
				}
				int cnt25 = 0;
				do 
				{
					int alt25 = 2;
					int LA25_0 = input.LA(1);

					// Alternative 4 is alternative 3 preceded by a single value, for example 'x
					// %+a%'.
					if ( (LA25_0 == 18 || (LA25_0 >= 23 && LA25_0 <= 25) || LA25_0 == 28) )
					{
						alt25 = 1;
					}

					if (alt25 != 1)
					{
					    if (cnt25 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee25 =
								new EarlyExitException(24, input);
							throw eee25;
					}

					PushFollow(FOLLOW_infoPortion_in_expr465);
					infoPortion64 = infoPortion();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, infoPortion64.Tree);

					cnt25++;
				} while (true);

				char_literal65 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr468); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal65_tree = (object)adaptor.Create(char_literal65);
					adaptor.AddChild(root_0, char_literal65_tree);
				}

				}
				break;
			case 5 :
				{
				root_0 = (object)adaptor.GetNilNode();

				char_literal67 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr473); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal67_tree = (object)adaptor.Create(char_literal67);
					adaptor.AddChild(root_0, char_literal67_tree);
				}
				int cnt26 = 0;
				do 
				{
					int alt26 = 2;
					int LA26_0 = input.LA(1);

					// Alternative 5 recurses into expr after the closing '%', so '%+a% %-b% x'
					// nests one expr inside another for each group, with 'x' as the innermost
					// single value.
					if ( (LA26_0 == 18 || (LA26_0 >= 23 && LA26_0 <= 25) || LA26_0 == 28) )
					{
						alt26 = 1;
					}

					if (alt26 != 1)
					{
					    if (cnt26 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee26 =
								new EarlyExitException(25, input);
							throw eee26;
					}

					PushFollow(FOLLOW_infoPortion_in_expr475);
					infoPortion66 = infoPortion();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, infoPortion66.Tree);

					cnt26++;
				} while (true);

				char_literal70 = input.LT(1);
				Match(input,20,FOLLOW_20_in_expr478); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal70_tree = (object)adaptor.Create(char_literal70);
					adaptor.AddChild(root_0, char_literal70_tree);
				}
				PushFollow(FOLLOW_expr_in_expr480);
				expr68 = expr();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, expr68.Tree);

				}
				break;
			case 6 :
				{
				root_0 = (object)adaptor.GetNilNode();

				PushFollow(FOLLOW_value_in_expr485);
				value69 = value();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, value69.Tree);
				// Alternative 6 takes a value and then every following value token, at least one
				// more, so 'a b c' forms one expr holding three value subtrees.
				int cnt28 = 0;
				do 
				{
					int alt28 = 2;
					int LA28_0 = input.LA(1);

					if ( ((LA28_0 >= Var && LA28_0 <= String)) )
					{
						alt28 = 1;
					}

					if (alt28 != 1)
					{
					    if (cnt28 >= 1) break;
					    if (backtracking > 0) {failed = true; return retval;}
							EarlyExitException eee28 =
								new EarlyExitException(26, input);
							throw eee28;
					}

					PushFollow(FOLLOW_value_in_expr487);
					value71 = value();
					followingStackPointer_--;
					if (failed) return retval;
					if ( backtracking == 0 ) adaptor.AddChild(root_0, value71.Tree);

					cnt28++;
				} while (true);


				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "expr"

	public class ifExpr_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "ifExpr"
	public ltxParser.ifExpr_return ifExpr() // throws RecognitionException [1]
	{   
		// Parses a condition block, an optional expression it guards, and optionally ',' followed
		// by a further expr. One array element can therefore chain several guarded branches, such
		// as '{+a} x, {-b} y'.
		ltxParser.ifExpr_return retval = new ltxParser.ifExpr_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal75 = null;
		ltxParser.ifTest_return ifTest73 = default(ltxParser.ifTest_return);

		ltxParser.expr_return expr74 = default(ltxParser.expr_return);

		ltxParser.expr_return expr76 = default(ltxParser.expr_return);


		object char_literal75_tree=null;

		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			PushFollow(FOLLOW_ifTest_in_ifExpr499);
			ifTest73 = ifTest();
			followingStackPointer_--;
			if (failed) return retval;
			if ( backtracking == 0 ) adaptor.AddChild(root_0, ifTest73.Tree);
			int alt29 = 2;
			int LA29_0 = input.LA(1);

			// The guarded expression is optional and starts only with a value token, '%' or '{'.
			// '{+a}' alone therefore leaves the condition bare.
			if ( ((LA29_0 >= Var && LA29_0 <= String) || (LA29_0 >= 20 && LA29_0 <= 21)) )
			{
				alt29 = 1;
			}
			switch (alt29) 
			{
			    case 1 :
			        {
			        	PushFollow(FOLLOW_expr_in_ifExpr501);
			        	expr74 = expr();
			        	followingStackPointer_--;
			        	if (failed) return retval;
			        	if ( backtracking == 0 ) adaptor.AddChild(root_0, expr74.Tree);

			        }
			        break;

			}

			int alt30 = 2;
			int LA30_0 = input.LA(1);

			// After the condition part, the next token must be ',', NL or '|', and any other
			// token, including EOF or ']', raises NoViableAltException. For ',', synpred1 is
			// consulted, but it only matches ',' itself, which is already known to be next. It
			// succeeds, so the comma is always consumed here and never left to a caller.
			if ( (LA30_0 == 17) )
			{
				int LA30_1 = input.LA(2);

				if ( (synpred1()) )
				{
					alt30 = 1;
				}
			}
			else if ( (LA30_0 == NL || LA30_0 == 19) )
			{
				alt30 = 2;
			}
			else 
			{
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d29s0 =
			        new NoViableAltException("112:17: ( ( ',' )=> ',' expr | () )", 29, 0, input);

			    throw nvae_d29s0;
			}
			switch (alt30) 
			{
			    case 1 :
			        {
			        	char_literal75 = input.LT(1);
			        	Match(input,17,FOLLOW_17_in_ifExpr511); if (failed) return retval;
			        	if ( backtracking == 0 ) {char_literal75_tree = (object)adaptor.Create(char_literal75);
			        		adaptor.AddChild(root_0, char_literal75_tree);
			        	}
			        	PushFollow(FOLLOW_expr_in_ifExpr513);
			        	expr76 = expr();
			        	followingStackPointer_--;
			        	if (failed) return retval;
			        	if ( backtracking == 0 ) adaptor.AddChild(root_0, expr76.Tree);

			        }
			        break;

			}


			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "ifExpr"

	public class ifTest_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "ifTest"
	public ltxParser.ifTest_return ifTest() // throws RecognitionException [1]
	{   
		// Matches '{' (21), one or more info portions and '}' (22), for example '{+has_item
		// !is_dead}'. An empty '{}' raises EarlyExitException.
		ltxParser.ifTest_return retval = new ltxParser.ifTest_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken char_literal77 = null;
		IToken char_literal79 = null;
		ltxParser.infoPortion_return infoPortion78 = default(ltxParser.infoPortion_return);


		object char_literal77_tree=null;
		object char_literal79_tree=null;

		try 
		{
			{
			root_0 = (object)adaptor.GetNilNode();

			char_literal77 = input.LT(1);
			Match(input,21,FOLLOW_21_in_ifTest530); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal77_tree = (object)adaptor.Create(char_literal77);
				adaptor.AddChild(root_0, char_literal77_tree);
			}
			int cnt31 = 0;
			do 
			{
				int alt31 = 2;
				int LA31_0 = input.LA(1);

				if ( (LA31_0 == 18 || (LA31_0 >= 23 && LA31_0 <= 25) || LA31_0 == 28) )
				{
					alt31 = 1;
				}

				if (alt31 != 1)
				{
				    if (cnt31 >= 1) break;
				    if (backtracking > 0) {failed = true; return retval;}
						EarlyExitException eee31 =
							new EarlyExitException(30, input);
						throw eee31;
				}

				PushFollow(FOLLOW_infoPortion_in_ifTest532);
				infoPortion78 = infoPortion();
				followingStackPointer_--;
				if (failed) return retval;
				if ( backtracking == 0 ) adaptor.AddChild(root_0, infoPortion78.Tree);

				cnt31++;
			} while (true);

			char_literal79 = input.LT(1);
			Match(input,22,FOLLOW_22_in_ifTest535); if (failed) return retval;
			if ( backtracking == 0 ) {char_literal79_tree = (object)adaptor.Create(char_literal79);
				adaptor.AddChild(root_0, char_literal79_tree);
			}

			}

			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "ifTest"

	public class infoPortion_return : ParserRuleReturnScope {
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "infoPortion"
	public ltxParser.infoPortion_return infoPortion() // throws RecognitionException [1]
	{   
		// Accepts three forms, chosen by the first token: '+' or '-' then a Var; '=' or '!' then a
		// Var with an optional parenthesised argument of at most one value; or '~' then a Num.
		// '+flag', '!func(arg)', '=func()' and '~50' are accepted. '!func(a b)' fails at the ')'
		// match, because only one value may appear inside.
		ltxParser.infoPortion_return retval = new ltxParser.infoPortion_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken set80 = null;
		IToken Var81 = null;
		IToken set82 = null;
		IToken Var83 = null;
		IToken char_literal84 = null;
		IToken char_literal86 = null;
		IToken char_literal88 = null;
		IToken Num89 = null;
		ltxParser.value_return value85 = default(ltxParser.value_return);


		object Var81_tree=null;
		object Var83_tree=null;
		object char_literal84_tree=null;
		object char_literal86_tree=null;
		object char_literal88_tree=null;
		object Num89_tree=null;

		try 
		{
			int alt34 = 3;
			switch ( input.LA(1) ) 
			{
			case 23:
			case 24:
				{
				alt34 = 1;
				}
				break;
			case 18:
			case 25:
				{
				alt34 = 2;
				}
				break;
			case 28:
				{
				alt34 = 3;
				}
				break;
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d33s0 =
			        new NoViableAltException("119:1: infoPortion : ( ( '+' | '-' ) Var | ( '=' | '!' ) Var ( '(' ( value )? ')' )? | '~' Num );", 33, 0, input);

			    throw nvae_d33s0;
			}

			switch (alt34) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				set80 = input.LT(1);
				if ( (input.LA(1) >= 23 && input.LA(1) <= 24) ) 
				{
				    input.Consume();
				    if ( backtracking == 0 ) adaptor.AddChild(root_0, adaptor.Create(set80));
				    errorRecovery = false;failed = false;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    MismatchedSetException mse = new MismatchedSetException(null,input);
				    RecoverFromMismatchedSet(input, mse, FOLLOW_set_in_infoPortion546);    throw mse;
				}

				Var81 = input.LT(1);
				Match(input,Var,FOLLOW_Var_in_infoPortion554); if (failed) return retval;
				if ( backtracking == 0 ) {Var81_tree = (object)adaptor.Create(Var81);
					adaptor.AddChild(root_0, Var81_tree);
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				set82 = input.LT(1);
				if ( input.LA(1) == 18 || input.LA(1) == 25 ) 
				{
				    input.Consume();
				    if ( backtracking == 0 ) adaptor.AddChild(root_0, adaptor.Create(set82));
				    errorRecovery = false;failed = false;
				}
				else 
				{
				    if (backtracking > 0) {failed = true; return retval;}
				    MismatchedSetException mse = new MismatchedSetException(null,input);
				    RecoverFromMismatchedSet(input, mse, FOLLOW_set_in_infoPortion578);    throw mse;
				}

				Var83 = input.LT(1);
				Match(input,Var,FOLLOW_Var_in_infoPortion586); if (failed) return retval;
				if ( backtracking == 0 ) {Var83_tree = (object)adaptor.Create(Var83);
					adaptor.AddChild(root_0, Var83_tree);
				}
				int alt33 = 2;
				int LA33_0 = input.LA(1);

				// The parenthesised part is entered only when '(' (26) comes directly after the
				// Var.
				if ( (LA33_0 == 26) )
				{
					alt33 = 1;
				}
				switch (alt33) 
				{
				    case 1 :
				        {
				        	char_literal84 = input.LT(1);
				        	Match(input,26,FOLLOW_26_in_infoPortion589); if (failed) return retval;
				        	if ( backtracking == 0 ) {char_literal84_tree = (object)adaptor.Create(char_literal84);
				        		adaptor.AddChild(root_0, char_literal84_tree);
				        	}
				        	int alt32 = 2;
				        	int LA32_0 = input.LA(1);

				        	if ( ((LA32_0 >= Var && LA32_0 <= String)) )
				        	{
				        	    alt32 = 1;
				        	}
				        	switch (alt32) 
				        	{
				        	    case 1 :
				        	        {
				        	        	PushFollow(FOLLOW_value_in_infoPortion591);
				        	        	value85 = value();
				        	        	followingStackPointer_--;
				        	        	if (failed) return retval;
				        	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, value85.Tree);

				        	        }
				        	        break;

				        	}

				        	char_literal86 = input.LT(1);
				        	Match(input,27,FOLLOW_27_in_infoPortion594); if (failed) return retval;
				        	if ( backtracking == 0 ) {char_literal86_tree = (object)adaptor.Create(char_literal86);
				        		adaptor.AddChild(root_0, char_literal86_tree);
				        	}

				        }
				        break;

				}


				}
				break;
			case 3 :
				{
				root_0 = (object)adaptor.GetNilNode();

				char_literal88 = input.LT(1);
				Match(input,28,FOLLOW_28_in_infoPortion602); if (failed) return retval;
				if ( backtracking == 0 ) {char_literal88_tree = (object)adaptor.Create(char_literal88);
					adaptor.AddChild(root_0, char_literal88_tree);
				}
				Num89 = input.LT(1);
				Match(input,Num,FOLLOW_Num_in_infoPortion604); if (failed) return retval;
				if ( backtracking == 0 ) {Num89_tree = (object)adaptor.Create(Num89);
					adaptor.AddChild(root_0, Num89_tree);
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "infoPortion"

	public class value_return : ParserRuleReturnScope {
		public string ValueType;
		internal object tree;
		override public object Tree {
			get { return tree; }
		}
	};

	// $ANTLR start "value"
	public ltxParser.value_return value() // throws RecognitionException [1]
	{   
		// Matches exactly one Num, Var, String or Time token and sets ValueType to 'num', 'var',
		// 'string' or 'time' when not backtracking. listItem passes that same string up as its
		// ItemType.
		ltxParser.value_return retval = new ltxParser.value_return();
		retval.start = input.LT(1);

		object root_0 = null;

		IToken Num95 = null;
		IToken Var96 = null;
		IToken String97 = null;
		IToken Time98 = null;

		object Num95_tree=null;
		object Var96_tree=null;
		object String97_tree=null;
		object Time98_tree=null;

		try 
		{
			int alt35 = 4;
			switch ( input.LA(1) ) 
			{
			case Num:
				{
				alt35 = 1;
				}
				break;
			case Var:
				{
				alt35 = 2;
				}
				break;
			case String:
				{
				alt35 = 3;
				}
				break;
			case Time:
				{
				alt35 = 4;
				}
				break;
			default:
			    if (backtracking > 0) {failed = true; return retval;}
			    NoViableAltException nvae_d34s0 =
			        new NoViableAltException("125:1: value returns [ string ValueType ] : ( Num | Var | String | Time );", 34, 0, input);

			    throw nvae_d34s0;
			}

			switch (alt35) 
			{
			case 1 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Num95 = input.LT(1);
				Match(input,Num,FOLLOW_Num_in_value646); if (failed) return retval;
				if ( backtracking == 0 ) {Num95_tree = (object)adaptor.Create(Num95);
					adaptor.AddChild(root_0, Num95_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "num"; 
				}

				}
				break;
			case 2 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Var96 = input.LT(1);
				Match(input,Var,FOLLOW_Var_in_value657); if (failed) return retval;
				if ( backtracking == 0 ) {Var96_tree = (object)adaptor.Create(Var96);
					adaptor.AddChild(root_0, Var96_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "var"; 
				}

				}
				break;
			case 3 :
				{
				root_0 = (object)adaptor.GetNilNode();

				String97 = input.LT(1);
				Match(input,String,FOLLOW_String_in_value668); if (failed) return retval;
				if ( backtracking == 0 ) {String97_tree = (object)adaptor.Create(String97);
					adaptor.AddChild(root_0, String97_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "string"; 
				}

				}
				break;
			case 4 :
				{
				root_0 = (object)adaptor.GetNilNode();

				Time98 = input.LT(1);
				Match(input,Time,FOLLOW_Time_in_value676); if (failed) return retval;
				if ( backtracking == 0 ) {Time98_tree = (object)adaptor.Create(Time98);
					adaptor.AddChild(root_0, Time98_tree);
				}
				if ( backtracking == 0 ) {
					 retval.ValueType = "time"; 
				}

				}
				break;

			}
			retval.stop = input.LT(-1);

			if ( backtracking == 0 )
			{			retval.tree = (object)adaptor.RulePostProcessing(root_0);
				adaptor.SetTokenBoundaries(retval.Tree, retval.start, retval.stop);
			}
		}

		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input,e);
		}

		return retval;
	}
	// $ANTLR end "value"

	// $ANTLR start "synpred1"
	public void synpred1_fragment() {
		{
		// This is the body of the predicate used by ifExpr and tries only to match ','. It runs
		// with backtracking raised, so a mismatch sets failed and returns instead of throwing.
		Match(input,17,FOLLOW_17_in_synpred1506); if (failed) return ;

		}
	}
	// $ANTLR end "synpred1"

	#endregion Rules


	#region Synpreds

	public bool synpred1() 
	{
	    // Runs the fragment speculatively. Raising backtracking turns off tree building and hooks
	    // and makes errors set failed; Mark and Rewind return the stream to where it was, so the
	    // real parse reads the same tokens again. The result is taken from failed before failed is
	    // cleared, so the caller's state is not affected. Because backtracking is a counter,
	    // predicates can nest.
	    backtracking++;
	    int start = input.Mark();
	    try 
	    {
	        synpred1_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re) 
	    {
	        Console.Error.WriteLine("impossible: "+re);
	    }
	    bool success = !failed;
	    input.Rewind(start);
	    backtracking--;
	    failed = false;
	    return success;
	}

	#endregion Synpreds


	#region Follow sets

	/// <summary>
	/// Each set lists the token types that may follow one match position. Match and Recover use
	/// these sets to resynchronise after an error, and PushFollow refers to them by name at each
	/// call site. They are indexed by token type number, so any change to the token types affects
	/// every set.
	/// </summary>
	public static readonly BitSet FOLLOW_NL_in_script47 = new BitSet(new ulong[]{0x0000000000008010UL});
	public static readonly BitSet FOLLOW_section_in_script50 = new BitSet(new ulong[]{0x0000000000008000UL});
	public static readonly BitSet FOLLOW_EOF_in_script53 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_noSection_in_script58 = new BitSet(new ulong[]{0x0000000000000000UL});
	public static readonly BitSet FOLLOW_EOF_in_script60 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_sectionName_in_section71 = new BitSet(new ulong[]{0x0000000000004000UL});
	public static readonly BitSet FOLLOW_14_in_section73 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet FOLLOW_sectionType_in_section75 = new BitSet(new ulong[]{0x0000000000000010UL});
	public static readonly BitSet FOLLOW_NL_in_section77 = new BitSet(new ulong[]{0x00000000003001F2UL});
	public static readonly BitSet FOLLOW_command_in_section81 = new BitSet(new ulong[]{0x00000000003001F2UL});
	public static readonly BitSet FOLLOW_sectionName_in_section89 = new BitSet(new ulong[]{0x000000001FFFBFF0UL});
	public static readonly BitSet FOLLOW_set_in_section92 = new BitSet(new ulong[]{0x000000001FFFFFF0UL});
	public static readonly BitSet FOLLOW_set_in_section99 = new BitSet(new ulong[]{0x000000001FFFFFF0UL});
	public static readonly BitSet FOLLOW_NL_in_section105 = new BitSet(new ulong[]{0x00000000003001F2UL});
	public static readonly BitSet FOLLOW_command_in_section109 = new BitSet(new ulong[]{0x00000000003001F2UL});
	public static readonly BitSet FOLLOW_command_in_noSection126 = new BitSet(new ulong[]{0x00000000003001F2UL});
	public static readonly BitSet FOLLOW_15_in_sectionName144 = new BitSet(new ulong[]{0x00000000000001E0UL});
	public static readonly BitSet FOLLOW_value_in_sectionName148 = new BitSet(new ulong[]{0x0000000000010000UL});
	public static readonly BitSet FOLLOW_16_in_sectionName150 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Var_in_sectionType163 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_17_in_sectionType166 = new BitSet(new ulong[]{0x0000000000020020UL});
	public static readonly BitSet FOLLOW_Var_in_sectionType169 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_17_in_sectionType173 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_assignment_in_command185 = new BitSet(new ulong[]{0x0000000000000010UL});
	public static readonly BitSet FOLLOW_NL_in_command187 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_declaration_in_command192 = new BitSet(new ulong[]{0x0000000000000010UL});
	public static readonly BitSet FOLLOW_NL_in_command194 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_NL_in_command199 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_lValue_in_assignment210 = new BitSet(new ulong[]{0x0000000000040000UL});
	public static readonly BitSet FOLLOW_18_in_assignment212 = new BitSet(new ulong[]{0x00000000003001E0UL});
	public static readonly BitSet FOLLOW_rValue_in_assignment214 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_lValue_in_assignment221 = new BitSet(new ulong[]{0x0000000000040000UL});
	public static readonly BitSet FOLLOW_18_in_assignment223 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_rValue_in_declaration244 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Var_in_lValue261 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Time_in_lValue269 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Num_in_lValue276 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_array_in_rValue294 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_list_in_rValue301 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_expr_in_array327 = new BitSet(new ulong[]{0x0000000000080002UL});
	public static readonly BitSet FOLLOW_19_in_array332 = new BitSet(new ulong[]{0x00000000003001E0UL});
	public static readonly BitSet FOLLOW_expr_in_array334 = new BitSet(new ulong[]{0x0000000000080002UL});
	public static readonly BitSet FOLLOW_listItem_in_list362 = new BitSet(new ulong[]{0x0000000000020000UL});
	public static readonly BitSet FOLLOW_17_in_list367 = new BitSet(new ulong[]{0x00000000000201E0UL});
	public static readonly BitSet FOLLOW_listItem_in_list372 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_17_in_list378 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_value_in_listItem395 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_textureInfo_in_listItem408 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Var_in_textureInfo421 = new BitSet(new ulong[]{0x0000000000008000UL});
	public static readonly BitSet FOLLOW_15_in_textureInfo423 = new BitSet(new ulong[]{0x00000000000001E0UL});
	public static readonly BitSet FOLLOW_value_in_textureInfo425 = new BitSet(new ulong[]{0x0000000000010000UL});
	public static readonly BitSet FOLLOW_16_in_textureInfo427 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_value_in_expr438 = new BitSet(new ulong[]{0x0000000000200000UL});
	public static readonly BitSet FOLLOW_ifExpr_in_expr441 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_value_in_expr446 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_20_in_expr451 = new BitSet(new ulong[]{0x0000000013840000UL});
	public static readonly BitSet FOLLOW_infoPortion_in_expr453 = new BitSet(new ulong[]{0x0000000013940000UL});
	public static readonly BitSet FOLLOW_20_in_expr456 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_value_in_expr461 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet FOLLOW_20_in_expr463 = new BitSet(new ulong[]{0x0000000013840000UL});
	public static readonly BitSet FOLLOW_infoPortion_in_expr465 = new BitSet(new ulong[]{0x0000000013940000UL});
	public static readonly BitSet FOLLOW_20_in_expr468 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_20_in_expr473 = new BitSet(new ulong[]{0x0000000013840000UL});
	public static readonly BitSet FOLLOW_infoPortion_in_expr475 = new BitSet(new ulong[]{0x0000000013940000UL});
	public static readonly BitSet FOLLOW_20_in_expr478 = new BitSet(new ulong[]{0x00000000003001E0UL});
	public static readonly BitSet FOLLOW_expr_in_expr480 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_value_in_expr485 = new BitSet(new ulong[]{0x00000000000001E0UL});
	public static readonly BitSet FOLLOW_value_in_expr487 = new BitSet(new ulong[]{0x00000000000001E2UL});
	public static readonly BitSet FOLLOW_ifTest_in_ifExpr499 = new BitSet(new ulong[]{0x00000000003201E2UL});
	public static readonly BitSet FOLLOW_expr_in_ifExpr501 = new BitSet(new ulong[]{0x0000000000020002UL});
	public static readonly BitSet FOLLOW_17_in_ifExpr511 = new BitSet(new ulong[]{0x00000000003001E0UL});
	public static readonly BitSet FOLLOW_expr_in_ifExpr513 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_21_in_ifTest530 = new BitSet(new ulong[]{0x0000000013840000UL});
	public static readonly BitSet FOLLOW_infoPortion_in_ifTest532 = new BitSet(new ulong[]{0x0000000013C40000UL});
	public static readonly BitSet FOLLOW_22_in_ifTest535 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_set_in_infoPortion546 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet FOLLOW_Var_in_infoPortion554 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_set_in_infoPortion578 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet FOLLOW_Var_in_infoPortion586 = new BitSet(new ulong[]{0x0000000004000002UL});
	public static readonly BitSet FOLLOW_26_in_infoPortion589 = new BitSet(new ulong[]{0x00000000080001E0UL});
	public static readonly BitSet FOLLOW_value_in_infoPortion591 = new BitSet(new ulong[]{0x0000000008000000UL});
	public static readonly BitSet FOLLOW_27_in_infoPortion594 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_28_in_infoPortion602 = new BitSet(new ulong[]{0x0000000000000080UL});
	public static readonly BitSet FOLLOW_Num_in_infoPortion604 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Num_in_value646 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Var_in_value657 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_String_in_value668 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_Time_in_value676 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet FOLLOW_17_in_synpred1506 = new BitSet(new ulong[]{0x0000000000000002UL});

	#endregion Follow sets



	#region DFA

	protected DFA3 dfa3;

	protected DFA11 dfa11;

	protected DFA19 dfa19;

	protected DFA27 dfa27;

	/// <summary>
	/// Creates the four predictors used by script, sectionType, list and expr. Each one is given
	/// this parser, so Predict reads from this parser's input.
	/// </summary>
	private void InitializeCyclicDFAs()
	{
	    this.dfa3 = new DFA3( this );

	    this.dfa11 = new DFA11( this );

	    this.dfa19 = new DFA19( this );

	    this.dfa27 = new DFA27( this );
	}

	/// <summary>
	/// Tables for dfa3. Per state, min and max bound the token types that have a row, a row maps
	/// the token type minus min to the next state, and accept gives the chosen alternative in
	/// accepting states. The runtime's Predict reads these values, and they are not meant to be
	/// read by hand.
	/// </summary>
	static readonly short[] DFA3_eot = { -1, -1, -1, -1 };
	static readonly short[] DFA3_eof = { 3, 3, -1, -1 };
	static readonly int[] DFA3_min = { 4, 4, 0, 0 };
	static readonly int[] DFA3_max = { 21, 21, 0, 0 };
	static readonly short[] DFA3_accept = { -1, -1, 1, 2 };
	static readonly short[] DFA3_special = { -1, -1, -1, -1 };

	/// <summary>
	/// A null row marks a state with no outgoing transitions; in this table those are the two
	/// accepting states.
	/// </summary>
	static readonly short[] dfa3_transition_null = null;

	static readonly short[] dfa3_transition0 = { 1, 3, 3, 3, 3, -1, -1, -1, -1, -1, -1, 2, -1, -1, -1, -1, 3, 3 };

	static readonly short[][] DFA3_transition = {
		dfa3_transition0,
		dfa3_transition0,
		dfa3_transition_null,
		dfa3_transition_null
	};

	/// <summary>
	/// Binds the static tables to the runtime DFA base. decisionNumber and Description identify
	/// this decision when Predict finds no path and an error is raised.
	/// </summary>
	protected class DFA3 : DFA {

	    public DFA3( BaseRecognizer recognizer ) 
	    {
	        this.recognizer = recognizer;
	        this.decisionNumber = 3;
	        this.eot = DFA3_eot;
	        this.eof = DFA3_eof;
	        this.min = DFA3_min;
	        this.max = DFA3_max;
	        this.accept = DFA3_accept;
	        this.special = DFA3_special;
	        this.transition = DFA3_transition;

	    }

	    override public string Description { 
	    	get { return "28:1: script : ( ( NL )* ( section )+ EOF | noSection EOF );"; } 
	    }

	}

	/// <summary>
	/// These tables drive sectionType's choice between another ','+ Var group and trailing commas,
	/// which dfa11 decides.
	/// </summary>
	static readonly short[] DFA11_eot = { -1, -1, -1, -1 };
	static readonly short[] DFA11_eof = { -1, -1, -1, -1 };
	static readonly int[] DFA11_min = { 4, 4, 0, 0 };
	static readonly int[] DFA11_max = { 17, 17, 0, 0 };
	static readonly short[] DFA11_accept = { -1, -1, 2, 1 };
	static readonly short[] DFA11_special = { -1, -1, -1, -1 };

	static readonly short[] dfa11_transition_null = null;

	static readonly short[] dfa11_transition0 = { 2, 3, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1 };
	static readonly short[] dfa11_transition1 = { 2, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1 };

	static readonly short[][] DFA11_transition = {
		dfa11_transition1,
		dfa11_transition0,
		dfa11_transition_null,
		dfa11_transition_null
	};

	/// <summary>
	/// Same shape as DFA3, applied to the loopback decision in sectionType.
	/// </summary>
	protected class DFA11 : DFA {

	    public DFA11( BaseRecognizer recognizer ) 
	    {
	        this.recognizer = recognizer;
	        this.decisionNumber = 11;
	        this.eot = DFA11_eot;
	        this.eof = DFA11_eof;
	        this.min = DFA11_min;
	        this.max = DFA11_max;
	        this.accept = DFA11_accept;
	        this.special = DFA11_special;
	        this.transition = DFA11_transition;

	    }

	    override public string Description { 
	    	get { return "()* loopback of 47:8: ( ( ',' )+ Var )*"; } 
	    }

	}

	/// <summary>
	/// These tables drive list's choice between another comma group that ends in an item and
	/// trailing commas, which dfa19 decides.
	/// </summary>
	static readonly short[] DFA19_eot = { -1, -1, -1, -1 };
	static readonly short[] DFA19_eof = { -1, -1, -1, -1 };
	static readonly int[] DFA19_min = { 4, 4, 0, 0 };
	static readonly int[] DFA19_max = { 17, 17, 0, 0 };
	static readonly short[] DFA19_accept = { -1, -1, 2, 1 };
	static readonly short[] DFA19_special = { -1, -1, -1, -1 };

	static readonly short[] dfa19_transition_null = null;

	static readonly short[] dfa19_transition0 = { 2, 3, 3, 3, 3, -1, -1, -1, -1, -1, -1, -1, -1, 1 };
	static readonly short[] dfa19_transition1 = { 2, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1 };

	static readonly short[][] DFA19_transition = {
		dfa19_transition1,
		dfa19_transition0,
		dfa19_transition_null,
		dfa19_transition_null
	};

	/// <summary>
	/// Same shape as DFA3, applied to the one-or-more loop in list.
	/// </summary>
	protected class DFA19 : DFA {

	    public DFA19( BaseRecognizer recognizer ) 
	    {
	        this.recognizer = recognizer;
	        this.decisionNumber = 19;
	        this.eot = DFA19_eot;
	        this.eof = DFA19_eof;
	        this.min = DFA19_min;
	        this.max = DFA19_max;
	        this.accept = DFA19_accept;
	        this.special = DFA19_special;
	        this.transition = DFA19_transition;

	    }

	    override public string Description { 
	    	get { return "()+ loopback of 90:61: ( ( ',' )+ nextItem= listItem )+"; } 
	    }

	}

	/// <summary>
	/// This larger table set drives expr's six-way choice. Its rows are shared between states, so
	/// one pass over the lookahead settles which alternative applies.
	/// </summary>
	static readonly short[] DFA27_eot = {
		-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1
	};
	static readonly short[] DFA27_eof = {
		-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1
	};
	static readonly int[] DFA27_min = {
		5, 4, 4, 4, 4, 0, 18, 0, 0, 0, 5, 5, 7, 18, 18, 18, 4, 5, 0, 0, 27, 27, 27, 27, 18
	};
	static readonly int[] DFA27_max = {
		21, 21, 21, 21, 21, 0, 28, 0, 0, 0, 5, 5, 7, 28, 28, 28, 21, 27, 0, 0, 27, 27, 27, 27, 28
	};
	static readonly short[] DFA27_accept = {
		-1, -1, -1, -1, -1, 1, -1, 6, 2, 4, -1, -1, -1, -1, -1, -1, -1, -1, 3, 5, -1, -1, -1, -1, -1
	};
	static readonly short[] DFA27_special = {
		-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1
	};

	static readonly short[] dfa27_transition_null = null;

	static readonly short[] dfa27_transition0 = { 8, 7, 7, 7, 7, -1, -1, -1, -1, -1, -1, -1, -1, 8, -1, 8, 9, 5 };
	static readonly short[] dfa27_transition1 = { 14 };
	static readonly short[] dfa27_transition2 = { 13 };
	static readonly short[] dfa27_transition3 = { 2, 4, 1, 3, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 6, 5 };
	static readonly short[] dfa27_transition4 = { 21, 23, 20, 22, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 24 };
	static readonly short[] dfa27_transition5 = { 11, -1, 16, -1, -1, 10, 10, 11, -1, -1, 12 };
	static readonly short[] dfa27_transition6 = { 11, -1, -1, -1, -1, 10, 10, 11, -1, -1, 12 };
	static readonly short[] dfa27_transition7 = { 15 };
	static readonly short[] dfa27_transition8 = { 24 };
	static readonly short[] dfa27_transition9 = { 11, -1, 16, -1, -1, 10, 10, 11, 17, -1, 12 };
	static readonly short[] dfa27_transition10 = { 18, 19, 19, 19, 19, -1, -1, -1, -1, -1, -1, -1, -1, 18, -1, 18, 19, 19 };

	static readonly short[][] DFA27_transition = {
		dfa27_transition3,
		dfa27_transition0,
		dfa27_transition0,
		dfa27_transition0,
		dfa27_transition0,
		dfa27_transition_null,
		dfa27_transition6,
		dfa27_transition_null,
		dfa27_transition_null,
		dfa27_transition_null,
		dfa27_transition2,
		dfa27_transition1,
		dfa27_transition7,
		dfa27_transition5,
		dfa27_transition9,
		dfa27_transition5,
		dfa27_transition10,
		dfa27_transition4,
		dfa27_transition_null,
		dfa27_transition_null,
		dfa27_transition8,
		dfa27_transition8,
		dfa27_transition8,
		dfa27_transition8,
		dfa27_transition5
	};

	/// <summary>
	/// Same shape as the other DFA classes, applied to expr. Its Description lists all six
	/// alternatives in the order used by expr's switch.
	/// </summary>
	protected class DFA27 : DFA {

	    public DFA27( BaseRecognizer recognizer ) 
	    {
	        this.recognizer = recognizer;
	        this.decisionNumber = 27;
	        this.eot = DFA27_eot;
	        this.eof = DFA27_eof;
	        this.min = DFA27_min;
	        this.max = DFA27_max;
	        this.accept = DFA27_accept;
	        this.special = DFA27_special;
	        this.transition = DFA27_transition;

	    }

	    override public string Description { 
	    	get { return "102:1: expr : ( ( value )? ifExpr | value | '%' ( infoPortion )+ '%' | value '%' ( infoPortion )+ '%' | '%' ( infoPortion )+ '%' expr | value ( value )+ );"; } 
	    }

	}


	#endregion DFA

}
}
