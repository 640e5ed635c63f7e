/*
 * Parses a token stream of bracketed sections and the command lines under them into a token tree,
 * and reports each section, assignment and declaration through four overridable hooks. script() is
 * the entry point. It skips leading NL tokens and calls section for each '[' it finds. section
 * reads the header, then commandList, which sends each line to assignment or declaration; those in
 * turn descend through the list, expression, condition and value rules. All rules share the token
 * stream, the tree adaptor and the base recognizer's backtracking and failed flags. While
 * backtracking is above zero no nodes are built and no hooks fire, and a failed sub-rule makes
 * each caller return at once. Each rule catches its own recognition errors, reports them and
 * resynchronizes, so one bad line does not end the parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using Stack 		= Antlr.Runtime.Collections.StackList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

/// <summary>
/// Recursive-descent parser with one public method per grammar rule. Each rule returns a scope
/// holding its start token, stop token and tree. Subclasses override BeginSection, EndSection,
/// AddDeclaration and AddAssignment to collect the parsed content; the base versions do nothing.
/// </summary>
public class ltxParser : Parser {
    /// <summary>
    /// Display names indexed by token type, returned through TokenNames for error messages. Literal
    /// tokens have no named constant below and appear in the rules as raw numbers: 11 ':', 12 '[',
    /// 13 ']', 14 ',', 15 '=', 16 '|', 17 '@', 18 '%', 19 '{', 20 '}', 21 '-', 22 '+', 23 '!', 24
    /// '~', 25 '(', 26 ')'.
    /// </summary>
    public static readonly string[] tokenNames = new string[] {
        "<invalid>", "<EOR>", "<DOWN>", "<UP>", "NL", "Var", "Num", "Time", "String", "Comment", "WS", "':'", "'['", "']'", "','", "'='", "'|'", "'@'", "'%'", "'{'", "'}'", "'-'", "'+'", "'!'", "'~'", "'('", "')'"
    };

    /// <summary>
    /// WS and Comment (9) are defined here but appear in no parser decision or match below.
    /// </summary>
    public const int WS = 10;
    /// <summary>
    /// Var, Num, Time and String are consecutive (5 to 8). The rules test them as ranges: Var..Num
    /// for section names, Var..Time for the left side of an assignment, and Var..String for any
    /// value.
    /// </summary>
    public const int Num = 6;
    public const int Comment = 9;
    public const int Time = 7;
    public const int String = 8;
    /// <summary>
    /// NL separates lines. The script, section and commandList rules each consume one or more in a
    /// row, so blank lines are absorbed wherever a line break is expected.
    /// </summary>
    public const int NL = 4;
    /// <summary>
    /// Value returned by LA when the stream is exhausted. No rule matches it, so script ends by
    /// leaving the loop rather than by matching end of input.
    /// </summary>
    public const int EOF = -1;
    public const int Var = 5;

    #region Parser Rules
    // $ANTLR start "script"
    public ltxParser.script_return script() // throws RecognitionException [1]
    {   
        // The scope records the first lookahead token as start before anything is consumed. The
        // same pattern opens every rule, so start and stop always bracket exactly the tokens that
        // rule consumed.
        ltxParser.script_return retval = new ltxParser.script_return();
        retval.start = input.LT(1);

        // Stays null until the rule body starts. It then becomes a nil node that collects this
        // rule's children and is collapsed by RulePostProcessing at the end.
        object root_0 = null;

        IToken NL1 = null;
        ltxParser.section_return section2 = default(ltxParser.section_return);


        object NL1_tree=null;

        try 
    	{
    	    {
    	    	// A nil root acts as a list. Adding sub-rule results to it splices their children
    	    	// in, so the finished tree is the rule's tokens in source order.
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	do 
    	    	{
    	    	    // Loop for NL*: alternative 1 means another NL is next, and 2 ends the loop.
    	    	    // Any number of leading blank lines, including none, is accepted.
    	    	    int alt1 = 2;
    	    	    int LA1_0 = input.LA(1);

    	    	    if ( (LA1_0 == NL) )
    	    	    {
    	    	        alt1 = 1;
    	    	    }


    	    	    switch (alt1) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	NL1=(IToken)input.LT(1);
    		    	        	// Match consumes the NL or raises an error. During backtracking it
    		    	        	// sets failed instead, so the failed check must follow every Match
    		    	        	// before anything else is done.
    		    	        	Match(input,NL,FOLLOW_NL_in_script38); if (failed) return retval;
    		    	        	// Tree nodes are only created outside speculative parsing. This
    		    	        	// keeps a backtracking attempt from leaving stray nodes behind
    		    	        	// when the input is rewound.
    		    	        	if ( backtracking == 0 ) {NL1_tree = (object)adaptor.Create(NL1);
    		    	        		adaptor.AddChild(root_0, NL1_tree);
    		    	        	}

    		    	        }
    		    	        break;

    		    	    default:
    		    	        goto loop1;
    	    	    }
    	    	} while (true);

    	    	loop1:
    	    		;	// Stops C# compiler whining that label 'loop1' has no statements

    	    	// cnt2 counts sections matched so far. It lets the loop tell "no more sections"
    	    	// (fine after at least one) from "no section at all" (an error).
    	    	int cnt2 = 0;
    	    	do 
    	    	{
    	    	    int alt2 = 2;
    	    	    int LA2_0 = input.LA(1);

    	    	    // Token 12 is '[', so a section is attempted only when the next token opens a
    	    	    // header. The first token that is not '[' ends the loop, and any tokens from
    	    	    // there on are left unconsumed without an error.
    	    	    if ( (LA2_0 == 12) )
    	    	    {
    	    	        alt2 = 1;
    	    	    }


    	    	    switch (alt2) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	// The follow set is pushed before the sub-rule and popped right
    		    	        	// after. Error recovery inside section can then resync on tokens
    		    	        	// that may legally follow it. The pop comes before the failed
    		    	        	// check so the stack stays balanced on early return.
    		    	        	PushFollow(FOLLOW_section_in_script41);
    		    	        	section2 = section();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, section2.Tree);

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	// An input with no section at all, such as only blank lines or a first
    		    	    	// token other than '[', reaches the EarlyExitException. When
    		    	    	// backtracking, it sets failed instead.
    		    	    	if ( cnt2 >= 1 ) goto loop2;
    		    	    	if ( backtracking > 0 ) {failed = true; return retval;}
    				            EarlyExitException eee2 =
    				                new EarlyExitException(2, input);
    				            throw eee2;
    	    	    }
    	    	    cnt2++;
    	    	} while (true);

    	    	loop2:
    	    		;	// Stops C# compiler whining that label 'loop2' has no statements



    	    }

    	    // LT(-1) is the last consumed token, so stop is the final token of the rule even when
    	    // the lookahead already sits on the next line.
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            // Errors are reported and the input resynchronized here, and the partially filled
            // scope is returned. Because the tree is assigned only on the success path, it stays
            // null after an error.
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "section"
    public ltxParser.section_return section() // throws RecognitionException [1]
    {   
        // Parses one header line and its commands, and fires BeginSection and EndSection around
        // the commands. The two alternatives differ only in whether ':' and a section type follow
        // the bracketed name.
        ltxParser.section_return retval = new ltxParser.section_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal4 = null;
        IToken NL6 = null;
        IToken NL9 = null;
        ltxParser.sectionName_return sectionName3 = default(ltxParser.sectionName_return);

        ltxParser.sectionType_return sectionType5 = default(ltxParser.sectionType_return);

        ltxParser.commandList_return commandList7 = default(ltxParser.commandList_return);

        ltxParser.sectionName_return sectionName8 = default(ltxParser.sectionName_return);

        ltxParser.commandList_return commandList10 = default(ltxParser.commandList_return);


        object char_Literal4_tree=null;
        object NL6_tree=null;
        object NL9_tree=null;

        try 
    	{
    	    // Chooses between "name : type NL+ commands" (1) and "name NL+ commands" (2). It looks
    	    // past the whole bracketed name to the token after ']'. Example: '[' Var ']' ':' picks
    	    // 1, and '[' Var ']' NL picks 2.
    	    int alt5 = 2;
    	    int LA5_0 = input.LA(1);

    	    if ( (LA5_0 == 12) )
    	    {
    	        int LA5_1 = input.LA(2);

    	        if ( (LA5_1 == Var) )
    	        {
    	            int LA5_2 = input.LA(3);

    	            // Token 17 is '@', so this path is a labelled name such as '[' Var '@' Var
    	            // ']'. The token after the label must be Var or Num, and then ']' must follow
    	            // before the deciding token.
    	            if ( (LA5_2 == 17) )
    	            {
    	                int LA5_4 = input.LA(4);

    	                if ( (LA5_4 >= Var && LA5_4 <= Num) )
    	                {
    	                    int LA5_6 = input.LA(5);

    	                    if ( (LA5_6 == 13) )
    	                    {
    	                        int LA5_7 = input.LA(6);

    	                        // Six tokens in: ':' selects the typed form and NL the untyped
    	                        // one. Anything else here is an error, because a header must end
    	                        // with either a type or a line break.
    	                        if ( (LA5_7 == 11) )
    	                        {
    	                            alt5 = 1;
    	                        }
    	                        else if ( (LA5_7 == NL) )
    	                        {
    	                            alt5 = 2;
    	                        }
    	                        else 
    	                        {
    	                            // Every NoViableAlt branch works the same way. While
    	                            // backtracking it only sets failed and returns. Otherwise it
    	                            // throws, and the exception is caught at the bottom of this
    	                            // method, reported and recovered from.
    	                            if ( backtracking > 0 ) {failed = true; return retval;}
    	                            NoViableAltException nvae_d5s7 =
    	                                new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 5, input);

    	                            throw nvae_d5s7;
    	                        }
    	                    }
    	                    else 
    	                    {
    	                        if ( backtracking > 0 ) {failed = true; return retval;}
    	                        NoViableAltException nvae_d5s6 =
    	                            new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 3, input);

    	                        throw nvae_d5s6;
    	                    }
    	                }
    	                else 
    	                {
    	                    if ( backtracking > 0 ) {failed = true; return retval;}
    	                    NoViableAltException nvae_d5s4 =
    	                        new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 4, input);

    	                    throw nvae_d5s4;
    	                }
    	            }
    	            else if ( (LA5_2 == 13) )
    	            {
    	                // Unlabelled name: '[' Var ']' followed by ':' or NL. For example, the
    	                // tokens of "[a]:b" reach alt 1 through this branch.
    	                int LA5_5 = input.LA(4);

    	                if ( (LA5_5 == 11) )
    	                {
    	                    alt5 = 1;
    	                }
    	                else if ( (LA5_5 == NL) )
    	                {
    	                    alt5 = 2;
    	                }
    	                else 
    	                {
    	                    if ( backtracking > 0 ) {failed = true; return retval;}
    	                    NoViableAltException nvae_d5s5 =
    	                        new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 5, input);

    	                    throw nvae_d5s5;
    	                }
    	            }
    	            else 
    	            {
    	                if ( backtracking > 0 ) {failed = true; return retval;}
    	                NoViableAltException nvae_d5s2 =
    	                    new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 2, input);

    	                throw nvae_d5s2;
    	            }
    	        }
    	        else if ( (LA5_1 == Num) )
    	        {
    	            // A numeric name such as '[' Num ']' can carry no label, because label
    	            // requires a Var before '@'. So only the token after ']' decides.
    	            int LA5_3 = input.LA(3);

    	            if ( (LA5_3 == 13) )
    	            {
    	                int LA5_8 = input.LA(4);

    	                if ( (LA5_8 == 11) )
    	                {
    	                    alt5 = 1;
    	                }
    	                else if ( (LA5_8 == NL) )
    	                {
    	                    alt5 = 2;
    	                }
    	                else 
    	                {
    	                    if ( backtracking > 0 ) {failed = true; return retval;}
    	                    NoViableAltException nvae_d5s8 =
    	                        new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 5, input);

    	                    throw nvae_d5s8;
    	                }
    	            }
    	            else 
    	            {
    	                if ( backtracking > 0 ) {failed = true; return retval;}
    	                NoViableAltException nvae_d5s3 =
    	                    new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 3, input);

    	                throw nvae_d5s3;
    	            }
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d5s1 =
    	                new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 1, input);

    	            throw nvae_d5s1;
    	        }
    	    }
    	    else 
    	    {
    	        if ( backtracking > 0 ) {failed = true; return retval;}
    	        NoViableAltException nvae_d5s0 =
    	            new NoViableAltException("32:1: section : ( sectionName ':' sectionType ( NL )+ commandList | sectionName ( NL )+ commandList );", 5, 0, input);

    	        throw nvae_d5s0;
    	    }
    	    switch (alt5) 
    	    {
    	        case 1 :
    	            {
    	            	// Typed header. The sectionName and sectionType scopes are kept so their
    	            	// token ranges can be turned back into text for BeginSection.
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_sectionName_in_section55);
    	            	sectionName3 = sectionName();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionName3.Tree);
    	            	// Token 11 is ':', the separator between the bracketed name and the type
    	            	// list.
    	            	char_Literal4=(IToken)input.LT(1);
    	            	Match(input,11,FOLLOW_11_in_section57); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal4_tree = (object)adaptor.Create(char_Literal4);
    	            		adaptor.AddChild(root_0, char_Literal4_tree);
    	            	}
    	            	PushFollow(FOLLOW_sectionType_in_section59);
    	            	sectionType5 = sectionType();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionType5.Tree);
    	            	// At least one NL must end the header. A header followed directly by a
    	            	// command on the same line throws EarlyExitException(3).
    	            	int cnt3 = 0;
    	            	do 
    	            	{
    	            	    int alt3 = 2;
    	            	    int LA3_0 = input.LA(1);

    	            	    if ( (LA3_0 == NL) )
    	            	    {
    	            	        alt3 = 1;
    	            	    }


    	            	    switch (alt3) 
    	            		{
    	            			case 1 :
    	            			    {
    	            			    	NL6=(IToken)input.LT(1);
    	            			    	Match(input,NL,FOLLOW_NL_in_section61); if (failed) return retval;
    	            			    	if ( backtracking == 0 ) {NL6_tree = (object)adaptor.Create(NL6);
    	            			    		adaptor.AddChild(root_0, NL6_tree);
    	            			    	}

    	            			    }
    	            			    break;

    	            			default:
    	            			    if ( cnt3 >= 1 ) goto loop3;
    	            			    if ( backtracking > 0 ) {failed = true; return retval;}
    	            		            EarlyExitException eee3 =
    	            		                new EarlyExitException(3, input);
    	            		            throw eee3;
    	            	    }
    	            	    cnt3++;
    	            	} while (true);

    	            	loop3:
    	            		;	// Stops C# compiler whining that label 'loop3' has no statements



    	            	// BeginSection fires after the header's line breaks and before any command
    	            	// is parsed. Hooks for the section's commands therefore arrive between
    	            	// this call and EndSection. The name text spans from '[' to ']', because
    	            	// those are sectionName's start and stop tokens.
    	            	if ( backtracking == 0 )
    	            	{
    	            	   BeginSection(input.ToString(((sectionName_return)sectionName3).start,((sectionName_return)sectionName3).stop), input.ToString(((sectionType_return)sectionType5).start,((sectionType_return)sectionType5).stop));
    	            	}
    	            	PushFollow(FOLLOW_commandList_in_section66);
    	            	// commandList catches its own recognition errors. A syntax error inside
    	            	// the commands is reported there, and control still returns here so
    	            	// EndSection runs.
    	            	commandList7 = commandList();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, commandList7.Tree);
    	            	if ( backtracking == 0 )
    	            	{
    	            	   // Closes the section opened above. It runs only outside backtracking,
    	            	   // the same condition as BeginSection, so the two calls are issued in
    	            	   // pairs.
    	            	   EndSection();
    	            	}

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	// Untyped header: same steps as alternative 1 without the ':' and
    	            	// sectionType.
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_sectionName_in_section73);
    	            	sectionName8 = sectionName();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, sectionName8.Tree);
    	            	int cnt4 = 0;
    	            	do 
    	            	{
    	            	    int alt4 = 2;
    	            	    int LA4_0 = input.LA(1);

    	            	    if ( (LA4_0 == NL) )
    	            	    {
    	            	        alt4 = 1;
    	            	    }


    	            	    switch (alt4) 
    	            		{
    	            			case 1 :
    	            			    {
    	            			    	NL9=(IToken)input.LT(1);
    	            			    	Match(input,NL,FOLLOW_NL_in_section75); if (failed) return retval;
    	            			    	if ( backtracking == 0 ) {NL9_tree = (object)adaptor.Create(NL9);
    	            			    		adaptor.AddChild(root_0, NL9_tree);
    	            			    	}

    	            			    }
    	            			    break;

    	            			default:
    	            			    if ( cnt4 >= 1 ) goto loop4;
    	            			    if ( backtracking > 0 ) {failed = true; return retval;}
    	            		            EarlyExitException eee4 =
    	            		                new EarlyExitException(4, input);
    	            		            throw eee4;
    	            	    }
    	            	    cnt4++;
    	            	} while (true);

    	            	loop4:
    	            		;	// Stops C# compiler whining that label 'loop4' has no statements



    	            	if ( backtracking == 0 )
    	            	{
    	            	   // An untyped header passes an empty string as the type, so an override
    	            	   // cannot tell "no type" apart from any other empty type text.
    	            	   BeginSection(input.ToString(((sectionName_return)sectionName8).start,((sectionName_return)sectionName8).stop), "");
    	            	}
    	            	PushFollow(FOLLOW_commandList_in_section80);
    	            	commandList10 = commandList();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, commandList10.Tree);
    	            	if ( backtracking == 0 )
    	            	{
    	            	   EndSection();
    	            	}

    	            }
    	            break;

    	    }
    	    // Shared tail for both alternatives. stop is set from the last consumed token,
    	    // whichever branch ran.
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "sectionName"
    public ltxParser.sectionName_return sectionName() // throws RecognitionException [1]
    {   
        // Matches '[' optional-label (Var | Num) ']', for example "[a]", "[7]" or "[x@a]".
        ltxParser.sectionName_return retval = new ltxParser.sectionName_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal11 = null;
        IToken set13 = null;
        IToken char_Literal14 = null;
        ltxParser.label_return label12 = default(ltxParser.label_return);


        object char_Literal11_tree=null;
        object char_Literal14_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	char_Literal11=(IToken)input.LT(1);
    	    	// The opening bracket is taken here, not in section. That is why sectionName's
    	    	// text, and the name passed to BeginSection, include the brackets.
    	    	Match(input,12,FOLLOW_12_in_sectionName94); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal11_tree = (object)adaptor.Create(char_Literal11);
    	    		adaptor.AddChild(root_0, char_Literal11_tree);
    	    	}
    	    	// A label is taken only when a Var is immediately followed by '@'. A lone Var
    	    	// falls through to be matched as the name itself.
    	    	int alt6 = 2;
    	    	int LA6_0 = input.LA(1);

    	    	if ( (LA6_0 == Var) )
    	    	{
    	    	    int LA6_1 = input.LA(2);

    	    	    if ( (LA6_1 == 17) )
    	    	    {
    	    	        alt6 = 1;
    	    	    }
    	    	}
    	    	switch (alt6) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(FOLLOW_label_in_sectionName96);
    	    	        	label12 = label();
    	    	        	followingStackPointer_--;
    	    	        	if (failed) return retval;
    	    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, label12.Tree);

    	    	        }
    	    	        break;

    	    	}

    	    	// Set match for the name token: Var (5) or Num (6). Time and String are not
    	    	// accepted as section names.
    	    	set13=(IToken)input.LT(1);
    	    	if ( (input.LA(1) >= Var && input.LA(1) <= Num) ) 
    	    	{
    	    	    input.Consume();
    	    	    if ( backtracking == 0 ) adaptor.AddChild(root_0, (object)adaptor.Create(set13));
    	    	    // Clears any recovery state after a successful set match, as Match does for
    	    	    // single tokens, so later errors are reported normally.
    	    	    errorRecovery = false;failed = false;
    	    	}
    	    	else 
    	    	{
    	    	    if (backtracking > 0) {failed = true; return retval;}
    	    	    // Outside backtracking, the mismatch is first passed to recovery and then
    	    	    // thrown to this rule's catch block, which reports it.
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_sectionName99);    throw mse;
    	    	}

    	    	char_Literal14=(IToken)input.LT(1);
    	    	// Token 13, ']', closes the name. A missing bracket raises a mismatch that the
    	    	// rule's catch reports.
    	    	Match(input,13,FOLLOW_13_in_sectionName107); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal14_tree = (object)adaptor.Create(char_Literal14);
    	    		adaptor.AddChild(root_0, char_Literal14_tree);
    	    	}

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "sectionType"
    public ltxParser.sectionType_return sectionType() // throws RecognitionException [1]
    {   
        // Matches a comma-separated list of Var tokens with an optional trailing comma, for
        // example "a", "a,b" or "a,b,".
        ltxParser.sectionType_return retval = new ltxParser.sectionType_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken Var15 = null;
        IToken char_Literal16 = null;
        IToken Var17 = null;
        IToken char_Literal18 = null;

        object Var15_tree=null;
        object char_Literal16_tree=null;
        object Var17_tree=null;
        object char_Literal18_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	// The type list must begin with a Var. A ':' followed by anything else in the
    	    	// header is a mismatch.
    	    	Var15=(IToken)input.LT(1);
    	    	Match(input,Var,FOLLOW_Var_in_sectionType119); if (failed) return retval;
    	    	if ( backtracking == 0 ) {Var15_tree = (object)adaptor.Create(Var15);
    	    		adaptor.AddChild(root_0, Var15_tree);
    	    	}
    	    	// Repeats ", Var" with no minimum count. A comma is treated as a separator only
    	    	// when a Var follows it, so a final comma is left for the optional step below.
    	    	do 
    	    	{
    	    	    int alt7 = 2;
    	    	    int LA7_0 = input.LA(1);

    	    	    if ( (LA7_0 == 14) )
    	    	    {
    	    	        int LA7_1 = input.LA(2);

    	    	        // Two-token lookahead. For "a,b," the loop takes ",b" and then stops,
    	    	        // because the last ',' is followed by NL, not Var.
    	    	        if ( (LA7_1 == Var) )
    	    	        {
    	    	            alt7 = 1;
    	    	        }

    	    	    }

    	    	    switch (alt7) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	char_Literal16=(IToken)input.LT(1);
    		    	        	Match(input,14,FOLLOW_14_in_sectionType122); if (failed) return retval;
    		    	        	if ( backtracking == 0 ) {char_Literal16_tree = (object)adaptor.Create(char_Literal16);
    		    	        		adaptor.AddChild(root_0, char_Literal16_tree);
    		    	        	}
    		    	        	Var17=(IToken)input.LT(1);
    		    	        	Match(input,Var,FOLLOW_Var_in_sectionType124); if (failed) return retval;
    		    	        	if ( backtracking == 0 ) {Var17_tree = (object)adaptor.Create(Var17);
    		    	        		adaptor.AddChild(root_0, Var17_tree);
    		    	        	}

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	goto loop7;
    	    	    }
    	    	} while (true);

    	    	loop7:
    	    		;	// Stops C# compiler whining that label 'loop7' has no statements

    	    	// Optional trailing ',', accepted once. Example: "a,b," ends here with the final
    	    	// comma consumed.
    	    	int alt8 = 2;
    	    	int LA8_0 = input.LA(1);

    	    	if ( (LA8_0 == 14) )
    	    	{
    	    	    alt8 = 1;
    	    	}
    	    	switch (alt8) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	char_Literal18=(IToken)input.LT(1);
    	    	        	Match(input,14,FOLLOW_14_in_sectionType128); if (failed) return retval;
    	    	        	if ( backtracking == 0 ) {char_Literal18_tree = (object)adaptor.Create(char_Literal18);
    	    	        		adaptor.AddChild(root_0, char_Literal18_tree);
    	    	        	}

    	    	        }
    	    	        break;

    	    	}



    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "commandList"
    public ltxParser.commandList_return commandList() // throws RecognitionException [1]
    {   
        // Matches zero or more commands, each ended by one or more NL. A section with no commands
        // is valid: the loop exits at once when the next token is, for example, the '[' of the
        // next header.
        ltxParser.commandList_return retval = new ltxParser.commandList_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken NL20 = null;
        ltxParser.command_return command19 = default(ltxParser.command_return);


        object NL20_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	do 
    	    	{
    	    	    int alt10 = 2;
    	    	    int LA10_0 = input.LA(1);

    	    	    // A command may start with a value token (Var..String, 5 to 8), '%' (18) or
    	    	    // '{' (19). Any other token, including '[', ends the section's command list.
    	    	    if ( ((LA10_0 >= Var && LA10_0 <= String) || (LA10_0 >= 18 && LA10_0 <= 19)) )
    	    	    {
    	    	        alt10 = 1;
    	    	    }


    	    	    switch (alt10) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	PushFollow(FOLLOW_command_in_commandList142);
    		    	        	command19 = command();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, command19.Tree);
    		    	        	// Each command must be followed by at least one line break. Extra
    		    	        	// blank lines between commands are taken by this same loop.
    		    	        	int cnt9 = 0;
    		    	        	do 
    		    	        	{
    		    	        	    int alt9 = 2;
    		    	        	    int LA9_0 = input.LA(1);

    		    	        	    if ( (LA9_0 == NL) )
    		    	        	    {
    		    	        	        alt9 = 1;
    		    	        	    }


    		    	        	    switch (alt9) 
    		    	        		{
    		    	        			case 1 :
    		    	        			    {
    		    	        			    	NL20=(IToken)input.LT(1);
    		    	        			    	Match(input,NL,FOLLOW_NL_in_commandList144); if (failed) return retval;
    		    	        			    	if ( backtracking == 0 ) {NL20_tree = (object)adaptor.Create(NL20);
    		    	        			    		adaptor.AddChild(root_0, NL20_tree);
    		    	        			    	}

    		    	        			    }
    		    	        			    break;

    		    	        			default:
    		    	        			    // A command left at the end of input without a final
    		    	        			    // NL triggers EarlyExitException(9). The exception is
    		    	        			    // reported and recovered from inside commandList.
    		    	        			    if ( cnt9 >= 1 ) goto loop9;
    		    	        			    if ( backtracking > 0 ) {failed = true; return retval;}
    		    	        		            EarlyExitException eee9 =
    		    	        		                new EarlyExitException(9, input);
    		    	        		            throw eee9;
    		    	        	    }
    		    	        	    cnt9++;
    		    	        	} while (true);

    		    	        	loop9:
    		    	        		;	// Stops C# compiler whining that label 'loop9' has no statements



    		    	        }
    		    	        break;

    		    	    default:
    		    	    	// Leaving here returns to section, which then fires EndSection.
    		    	    	goto loop10;
    	    	    }
    	    	} while (true);

    	    	loop10:
    	    		;	// Stops C# compiler whining that label 'loop10' has no statements



    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "command"
    public ltxParser.command_return command() // throws RecognitionException [1]
    {   
        // Chooses between an assignment (left side '=' ...) and a bare declaration, from the first
        // two tokens only.
        ltxParser.command_return retval = new ltxParser.command_return();
        retval.start = input.LT(1);

        object root_0 = null;

        ltxParser.assignment_return assignment21 = default(ltxParser.assignment_return);

        ltxParser.declaration_return declaration22 = default(ltxParser.declaration_return);



        try 
    	{
    	    int alt11 = 2;
    	    // The first token narrows the choice, and a second token settles it for Var, Num and
    	    // Time. Strings, '%' and '{' can only begin a declaration, since an assignment's left
    	    // side is Var, Num or Time.
    	    switch ( input.LA(1) ) 
    	    {
    	    case Var:
    	    	{
    	        int LA11_1 = input.LA(2);

    	        // A Var followed by '=' (15) is an assignment. A Var followed by NL, another
    	        // value, ',', '|', '@' or '%' starts a declaration, for example "a" alone on a
    	        // line or "x@y".
    	        if ( (LA11_1 == NL || (LA11_1 >= Var && LA11_1 <= String) || LA11_1 == 14 || (LA11_1 >= 16 && LA11_1 <= 18)) )
    	        {
    	            alt11 = 2;
    	        }
    	        else if ( (LA11_1 == 15) )
    	        {
    	            alt11 = 1;
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d11s1 =
    	                new NoViableAltException("49:1: command : ( assignment | declaration );", 11, 1, input);

    	            throw nvae_d11s1;
    	        }
    	        }
    	        break;
    	    case Num:
    	    case Time:
    	    	{
    	        int LA11_2 = input.LA(2);

    	        // Num and Time work the same way, except '@' is not accepted after them, because
    	        // only a Var can be a label.
    	        if ( (LA11_2 == 15) )
    	        {
    	            alt11 = 1;
    	        }
    	        else if ( ((LA11_2 >= NL && LA11_2 <= String) || LA11_2 == 14 || LA11_2 == 16 || LA11_2 == 18) )
    	        {
    	            alt11 = 2;
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d11s2 =
    	                new NoViableAltException("49:1: command : ( assignment | declaration );", 11, 2, input);

    	            throw nvae_d11s2;
    	        }
    	        }
    	        break;
    	    case String:
    	    case 18:
    	    case 19:
    	    	{
    	        alt11 = 2;
    	        }
    	        break;
    	    default:
    	        // Any other first token is reported as no viable alternative for the command.
    	        if ( backtracking > 0 ) {failed = true; return retval;}
    	        NoViableAltException nvae_d11s0 =
    	            new NoViableAltException("49:1: command : ( assignment | declaration );", 11, 0, input);

    	        throw nvae_d11s0;
    	    }

    	    switch (alt11) 
    	    {
    	        case 1 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_assignment_in_command159);
    	            	assignment21 = assignment();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, assignment21.Tree);

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_declaration_in_command164);
    	            	declaration22 = declaration();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, declaration22.Tree);

    	            }
    	            break;

    	    }
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "assignment"
    public ltxParser.assignment_return assignment() // throws RecognitionException [1]
    {   
        // Parses "left = right" or "left =" with nothing after the '='. It reports the pair to
        // AddAssignment, using an empty string for a missing right side.
        ltxParser.assignment_return retval = new ltxParser.assignment_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal24 = null;
        IToken char_Literal27 = null;
        ltxParser.lValue_return lValue23 = default(ltxParser.lValue_return);

        ltxParser.rValue_return rValue25 = default(ltxParser.rValue_return);

        ltxParser.lValue_return lValue26 = default(ltxParser.lValue_return);


        object char_Literal24_tree=null;
        object char_Literal27_tree=null;

        try 
    	{
    	    int alt12 = 2;
    	    int LA12_0 = input.LA(1);

    	    // The choice needs three tokens: the left side, the '=', and whatever follows it.
    	    if ( ((LA12_0 >= Var && LA12_0 <= Time)) )
    	    {
    	        int LA12_1 = input.LA(2);

    	        if ( (LA12_1 == 15) )
    	        {
    	            int LA12_2 = input.LA(3);

    	            // NL right after '=' means an empty value, alternative 2. For example "a ="
    	            // followed by a line break.
    	            if ( (LA12_2 == NL) )
    	            {
    	                alt12 = 2;
    	            }
    	            else if ( ((LA12_2 >= Var && LA12_2 <= String) || (LA12_2 >= 18 && LA12_2 <= 19)) )
    	            {
    	                alt12 = 1;
    	            }
    	            else 
    	            {
    	                if ( backtracking > 0 ) {failed = true; return retval;}
    	                NoViableAltException nvae_d12s2 =
    	                    new NoViableAltException("54:1: assignment : ( lValue '=' rValue | lValue '=' );", 12, 2, input);

    	                throw nvae_d12s2;
    	            }
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d12s1 =
    	                new NoViableAltException("54:1: assignment : ( lValue '=' rValue | lValue '=' );", 12, 1, input);

    	            throw nvae_d12s1;
    	        }
    	    }
    	    else 
    	    {
    	        if ( backtracking > 0 ) {failed = true; return retval;}
    	        NoViableAltException nvae_d12s0 =
    	            new NoViableAltException("54:1: assignment : ( lValue '=' rValue | lValue '=' );", 12, 0, input);

    	        throw nvae_d12s0;
    	    }
    	    switch (alt12) 
    	    {
    	        case 1 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_lValue_in_assignment175);
    	            	lValue23 = lValue();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, lValue23.Tree);
    	            	char_Literal24=(IToken)input.LT(1);
    	            	Match(input,15,FOLLOW_15_in_assignment177); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal24_tree = (object)adaptor.Create(char_Literal24);
    	            		adaptor.AddChild(root_0, char_Literal24_tree);
    	            	}
    	            	PushFollow(FOLLOW_rValue_in_assignment179);
    	            	rValue25 = rValue();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, rValue25.Tree);
    	            	if ( backtracking == 0 )
    	            	{
    	            	   // Outside backtracking, reports the source text of the left-side token
    	            	   // and of the full right-side range. For "a = 1, 2" the second argument
    	            	   // spans the whole list, not just its first value.
    	            	   AddAssignment(input.ToString(((lValue_return)lValue23).start,((lValue_return)lValue23).stop), input.ToString(((rValue_return)rValue25).start,((rValue_return)rValue25).stop));
    	            	}

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_lValue_in_assignment186);
    	            	lValue26 = lValue();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, lValue26.Tree);
    	            	char_Literal27=(IToken)input.LT(1);
    	            	Match(input,15,FOLLOW_15_in_assignment188); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal27_tree = (object)adaptor.Create(char_Literal27);
    	            		adaptor.AddChild(root_0, char_Literal27_tree);
    	            	}
    	            	if ( backtracking == 0 )
    	            	{
    	            	   // Empty right side: the hook gets "" as the value, the same as for an
    	            	   // untyped section.
    	            	   AddAssignment(input.ToString(((lValue_return)lValue26).start,((lValue_return)lValue26).stop), "");
    	            	}

    	            }
    	            break;

    	    }
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "lValue"
    public ltxParser.lValue_return lValue() // throws RecognitionException [1]
    {   
        // Accepts one token of type Var, Num or Time (5 to 7) as the assignment target.
        ltxParser.lValue_return retval = new ltxParser.lValue_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken set28 = null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	set28=(IToken)input.LT(1);
    	    	if ( (input.LA(1) >= Var && input.LA(1) <= Time) ) 
    	    	{
    	    	    input.Consume();
    	    	    if ( backtracking == 0 ) adaptor.AddChild(root_0, (object)adaptor.Create(set28));
    	    	    errorRecovery = false;failed = false;
    	    	}
    	    	else 
    	    	{
    	    	    if (backtracking > 0) {failed = true; return retval;}
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_lValue0);    throw mse;
    	    	}


    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "rValue"
    public ltxParser.rValue_return rValue() // throws RecognitionException [1]
    {   
        // Chooses between array (labelled expressions separated by '|') and list (plain values
        // separated by ','). The choice is made by peeking at the token after the first one.
        ltxParser.rValue_return retval = new ltxParser.rValue_return();
        retval.start = input.LT(1);

        object root_0 = null;

        ltxParser.array_return array29 = default(ltxParser.array_return);

        ltxParser.list_return list30 = default(ltxParser.list_return);



        try 
    	{
    	    int alt13 = 2;
    	    // '%' and '{' can only start an expression, so they go straight to array. Value tokens
    	    // need a second token to decide.
    	    switch ( input.LA(1) ) 
    	    {
    	    case Var:
    	    	{
    	        int LA13_1 = input.LA(2);

    	        // A Var followed by NL, a value, '|', '@' or '%' is an array; a following ','
    	        // makes it a list. A lone "a" before NL is an array of one labelled expression.
    	        if ( ((LA13_1 >= NL && LA13_1 <= String) || (LA13_1 >= 16 && LA13_1 <= 18)) )
    	        {
    	            alt13 = 1;
    	        }
    	        else if ( (LA13_1 == 14) )
    	        {
    	            alt13 = 2;
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d13s1 =
    	                new NoViableAltException("64:1: rValue : ( array | list );", 13, 1, input);

    	            throw nvae_d13s1;
    	        }
    	        }
    	        break;
    	    case 18:
    	    case 19:
    	    	{
    	        alt13 = 1;
    	        }
    	        break;
    	    case Num:
    	    case Time:
    	    case String:
    	    	{
    	        // For Num, Time and String: ',' gives a list; NL, a value, '|' or '%' gives an
    	        // array. '@' is not accepted here because labels need a Var.
    	        int LA13_3 = input.LA(2);

    	        if ( (LA13_3 == 14) )
    	        {
    	            alt13 = 2;
    	        }
    	        else if ( ((LA13_3 >= NL && LA13_3 <= String) || LA13_3 == 16 || LA13_3 == 18) )
    	        {
    	            alt13 = 1;
    	        }
    	        else 
    	        {
    	            if ( backtracking > 0 ) {failed = true; return retval;}
    	            NoViableAltException nvae_d13s3 =
    	                new NoViableAltException("64:1: rValue : ( array | list );", 13, 3, input);

    	            throw nvae_d13s3;
    	        }
    	        }
    	        break;
    	    default:
    	        if ( backtracking > 0 ) {failed = true; return retval;}
    	        NoViableAltException nvae_d13s0 =
    	            new NoViableAltException("64:1: rValue : ( array | list );", 13, 0, input);

    	        throw nvae_d13s0;
    	    }

    	    switch (alt13) 
    	    {
    	        case 1 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_array_in_rValue223);
    	            	array29 = array();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, array29.Tree);

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_list_in_rValue228);
    	            	list30 = list();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, list30.Tree);

    	            }
    	            break;

    	    }
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "array"
    public ltxParser.array_return array() // throws RecognitionException [1]
    {   
        // Matches one labelled expression, then any number of further "| labelledExpr" parts. For
        // example "a|b@c" gives two parts.
        ltxParser.array_return retval = new ltxParser.array_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal32 = null;
        ltxParser.labelledExpr_return labelledExpr31 = default(ltxParser.labelledExpr_return);

        ltxParser.labelledExpr_return labelledExpr33 = default(ltxParser.labelledExpr_return);


        object char_Literal32_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	PushFollow(FOLLOW_labelledExpr_in_array239);
    	    	labelledExpr31 = labelledExpr();
    	    	followingStackPointer_--;
    	    	if (failed) return retval;
    	    	if ( backtracking == 0 ) adaptor.AddChild(root_0, labelledExpr31.Tree);
    	    	do 
    	    	{
    	    	    int alt14 = 2;
    	    	    int LA14_0 = input.LA(1);

    	    	    // Token 16 is '|'. The loop has no minimum, so a single expression is a
    	    	    // complete array.
    	    	    if ( (LA14_0 == 16) )
    	    	    {
    	    	        alt14 = 1;
    	    	    }


    	    	    switch (alt14) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	char_Literal32=(IToken)input.LT(1);
    		    	        	Match(input,16,FOLLOW_16_in_array242); if (failed) return retval;
    		    	        	if ( backtracking == 0 ) {char_Literal32_tree = (object)adaptor.Create(char_Literal32);
    		    	        		adaptor.AddChild(root_0, char_Literal32_tree);
    		    	        	}
    		    	        	PushFollow(FOLLOW_labelledExpr_in_array244);
    		    	        	labelledExpr33 = labelledExpr();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, labelledExpr33.Tree);

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	goto loop14;
    	    	    }
    	    	} while (true);

    	    	loop14:
    	    		;	// Stops C# compiler whining that label 'loop14' has no statements



    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "list"
    public ltxParser.list_return list() // throws RecognitionException [1]
    {   
        // Matches value (',' value)+ with an optional trailing ','. The list must contain at least
        // two values, because a single value is routed to array by rValue.
        ltxParser.list_return retval = new ltxParser.list_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal35 = null;
        IToken char_Literal38 = null;
        ltxParser.value_return value34 = default(ltxParser.value_return);

        ltxParser.value_return value36 = default(ltxParser.value_return);


        object char_Literal35_tree=null;
        object char_Literal38_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	PushFollow(FOLLOW_value_in_list258);
    	    	value34 = value();
    	    	followingStackPointer_--;
    	    	if (failed) return retval;
    	    	if ( backtracking == 0 ) adaptor.AddChild(root_0, value34.Tree);
    	    	int cnt15 = 0;
    	    	do 
    	    	{
    	    	    int alt15 = 2;
    	    	    int LA15_0 = input.LA(1);

    	    	    // A ',' continues the list only if a value token (5 to 8) follows it. For
    	    	    // "a,b," the loop takes ",b" and then leaves the last ',' for the optional
    	    	    // step below.
    	    	    if ( (LA15_0 == 14) )
    	    	    {
    	    	        int LA15_1 = input.LA(2);

    	    	        if ( ((LA15_1 >= Var && LA15_1 <= String)) )
    	    	        {
    	    	            alt15 = 1;
    	    	        }

    	    	    }

    	    	    switch (alt15) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	char_Literal35=(IToken)input.LT(1);
    		    	        	Match(input,14,FOLLOW_14_in_list261); if (failed) return retval;
    		    	        	if ( backtracking == 0 ) {char_Literal35_tree = (object)adaptor.Create(char_Literal35);
    		    	        		adaptor.AddChild(root_0, char_Literal35_tree);
    		    	        	}
    		    	        	PushFollow(FOLLOW_value_in_list263);
    		    	        	value36 = value();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, value36.Tree);

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	// If the first value is not followed by ", value",
    		    	    	// EarlyExitException(15) is raised. rValue only chooses list when ','
    		    	    	// follows, so this happens with input like "a," followed by NL.
    		    	    	if ( cnt15 >= 1 ) goto loop15;
    		    	    	if ( backtracking > 0 ) {failed = true; return retval;}
    				            EarlyExitException eee15 =
    				                new EarlyExitException(15, input);
    				            throw eee15;
    	    	    }
    	    	    cnt15++;
    	    	} while (true);

    	    	loop15:
    	    		;	// Stops C# compiler whining that label 'loop15' has no statements

    	    	// An optional trailing comma. It is accepted only after at least one ", value"
    	    	// pair has been matched.
    	    	int alt16 = 2;
    	    	int LA16_0 = input.LA(1);

    	    	if ( (LA16_0 == 14) )
    	    	{
    	    	    alt16 = 1;
    	    	}
    	    	switch (alt16) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	char_Literal38=(IToken)input.LT(1);
    	    	        	Match(input,14,FOLLOW_14_in_list267); if (failed) return retval;
    	    	        	if ( backtracking == 0 ) {char_Literal38_tree = (object)adaptor.Create(char_Literal38);
    	    	        		adaptor.AddChild(root_0, char_Literal38_tree);
    	    	        	}

    	    	        }
    	    	        break;

    	    	}



    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "labelledExpr"
    public ltxParser.labelledExpr_return labelledExpr() // throws RecognitionException [1]
    {   
        // Optional "Var @" label followed by one expression, for example "x@a" or just "a".
        ltxParser.labelledExpr_return retval = new ltxParser.labelledExpr_return();
        retval.start = input.LT(1);

        object root_0 = null;

        ltxParser.label_return label39 = default(ltxParser.label_return);

        ltxParser.expr_return expr40 = default(ltxParser.expr_return);



        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	// The label is taken only when the first token is Var and the second is '@'.
    	    	// Without this two-token check, a plain Var value would be taken for a label.
    	    	int alt17 = 2;
    	    	int LA17_0 = input.LA(1);

    	    	if ( (LA17_0 == Var) )
    	    	{
    	    	    int LA17_1 = input.LA(2);

    	    	    if ( (LA17_1 == 17) )
    	    	    {
    	    	        alt17 = 1;
    	    	    }
    	    	}
    	    	switch (alt17) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(FOLLOW_label_in_labelledExpr280);
    	    	        	label39 = label();
    	    	        	followingStackPointer_--;
    	    	        	if (failed) return retval;
    	    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, label39.Tree);

    	    	        }
    	    	        break;

    	    	}

    	    	// The expression always follows, with or without a label.
    	    	PushFollow(FOLLOW_expr_in_labelledExpr283);
    	    	expr40 = expr();
    	    	followingStackPointer_--;
    	    	if (failed) return retval;
    	    	if ( backtracking == 0 ) adaptor.AddChild(root_0, expr40.Tree);

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "label"
    public ltxParser.label_return label() // throws RecognitionException [1]
    {   
        // Matches exactly Var '@', the label prefix used by section names and labelled
        // expressions.
        ltxParser.label_return retval = new ltxParser.label_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken Var41 = null;
        IToken char_Literal42 = null;

        object Var41_tree=null;
        object char_Literal42_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	Var41=(IToken)input.LT(1);
    	    	Match(input,Var,FOLLOW_Var_in_label294); if (failed) return retval;
    	    	if ( backtracking == 0 ) {Var41_tree = (object)adaptor.Create(Var41);
    	    		adaptor.AddChild(root_0, Var41_tree);
    	    	}
    	    	char_Literal42=(IToken)input.LT(1);
    	    	Match(input,17,FOLLOW_17_in_label296); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal42_tree = (object)adaptor.Create(char_Literal42);
    	    		adaptor.AddChild(root_0, char_Literal42_tree);
    	    	}

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "expr"
    public ltxParser.expr_return expr() // throws RecognitionException [1]
    {   
        // Parses one expression. There are six forms: a condition, a single value, '%' actions
        // '%', value '%' actions '%', '%' actions '%' followed by a labelled expression, or two or
        // more values in a row.
        ltxParser.expr_return retval = new ltxParser.expr_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal46 = null;
        IToken char_Literal49 = null;
        IToken char_Literal52 = null;
        IToken char_Literal53 = null;
        IToken char_Literal55 = null;
        IToken char_Literal56 = null;
        ltxParser.ifExpr_return ifExpr43 = default(ltxParser.ifExpr_return);

        ltxParser.value_return value44 = default(ltxParser.value_return);

        ltxParser.scriptAction_return scriptAction45 = default(ltxParser.scriptAction_return);

        ltxParser.value_return value47 = default(ltxParser.value_return);

        ltxParser.scriptAction_return scriptAction48 = default(ltxParser.scriptAction_return);

        ltxParser.scriptAction_return scriptAction50 = default(ltxParser.scriptAction_return);

        ltxParser.labelledExpr_return labelledExpr59 = default(ltxParser.labelledExpr_return);

        ltxParser.value_return value60 = default(ltxParser.value_return);

        ltxParser.value_return value61 = default(ltxParser.value_return);


        object char_Literal46_tree=null;
        object char_Literal49_tree=null;
        object char_Literal52_tree=null;
        object char_Literal53_tree=null;
        object char_Literal55_tree=null;
        object char_Literal56_tree=null;

        try 
    	{
    	    int alt24 = 6;
    	    // A table-driven DFA picks the alternative, because several forms share long prefixes.
    	    // For example, '%' actions '%' and the same thing followed by a labelled expression
    	    // are the same until after the closing '%'.
    	    alt24 = dfa22.Predict(input);
    	    switch (alt24) 
    	    {
    	        // Condition form, which starts with '{'.
    	        case 1 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_ifExpr_in_expr308);
    	            	ifExpr43 = ifExpr();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, ifExpr43.Tree);

    	            }
    	            break;
    	        // A single value with nothing after it that belongs to this expression.
    	        case 2 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_value_in_expr313);
    	            	value44 = value();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, value44.Tree);

    	            }
    	            break;
    	        // A block of one or more actions between '%' tokens, for example "%+a -b%".
    	        case 3 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	char_Literal46=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr318); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal46_tree = (object)adaptor.Create(char_Literal46);
    	            		adaptor.AddChild(root_0, char_Literal46_tree);
    	            	}
    	            	int cnt18 = 0;
    	            	do 
    	            	{
    	            	    int alt18 = 2;
    	            	    int LA18_0 = input.LA(1);

    	            	    // An action starts with '=' (15) or one of '-', '+', '!', '~' (21 to
    	            	    // 24). At least one action is required between the '%' tokens, so "%%"
    	            	    // raises EarlyExitException(18).
    	            	    if ( (LA18_0 == 15 || (LA18_0 >= 21 && LA18_0 <= 24)) )
    	            	    {
    	            	        alt18 = 1;
    	            	    }


    	            	    switch (alt18) 
    	            		{
    	            			case 1 :
    	            			    {
    	            			    	PushFollow(FOLLOW_scriptAction_in_expr320);
    	            			    	scriptAction45 = scriptAction();
    	            			    	followingStackPointer_--;
    	            			    	if (failed) return retval;
    	            			    	if ( backtracking == 0 ) adaptor.AddChild(root_0, scriptAction45.Tree);

    	            			    }
    	            			    break;

    	            			default:
    	            			    if ( cnt18 >= 1 ) goto loop18;
    	            			    if ( backtracking > 0 ) {failed = true; return retval;}
    	            		            EarlyExitException eee18 =
    	            		                new EarlyExitException(18, input);
    	            		            throw eee18;
    	            	    }
    	            	    cnt18++;
    	            	} while (true);

    	            	loop18:
    	            		;	// Stops C# compiler whining that label 'loop18' has no statements

    	            	char_Literal49=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr323); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal49_tree = (object)adaptor.Create(char_Literal49);
    	            		adaptor.AddChild(root_0, char_Literal49_tree);
    	            	}

    	            }
    	            break;
    	        // A value followed by a '%' action block, for example "a %+b%".
    	        case 4 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_value_in_expr328);
    	            	value47 = value();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, value47.Tree);
    	            	char_Literal55=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr330); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal55_tree = (object)adaptor.Create(char_Literal55);
    	            		adaptor.AddChild(root_0, char_Literal55_tree);
    	            	}
    	            	int cnt19 = 0;
    	            	do 
    	            	{
    	            	    int alt19 = 2;
    	            	    int LA19_0 = input.LA(1);

    	            	    if ( (LA19_0 == 15 || (LA19_0 >= 21 && LA19_0 <= 24)) )
    	            	    {
    	            	        alt19 = 1;
    	            	    }


    	            	    switch (alt19) 
    	            		{
    	            			case 1 :
    	            			    {
    	            			    	PushFollow(FOLLOW_scriptAction_in_expr332);
    	            			    	scriptAction48 = scriptAction();
    	            			    	followingStackPointer_--;
    	            			    	if (failed) return retval;
    	            			    	if ( backtracking == 0 ) adaptor.AddChild(root_0, scriptAction48.Tree);

    	            			    }
    	            			    break;

    	            			default:
    	            			    if ( cnt19 >= 1 ) goto loop19;
    	            			    if ( backtracking > 0 ) {failed = true; return retval;}
    	            		            EarlyExitException eee19 =
    	            		                new EarlyExitException(19, input);
    	            		            throw eee19;
    	            	    }
    	            	    cnt19++;
    	            	} while (true);

    	            	loop19:
    	            		;	// Stops C# compiler whining that label 'loop19' has no statements

    	            	char_Literal52=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr335); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal52_tree = (object)adaptor.Create(char_Literal52);
    	            		adaptor.AddChild(root_0, char_Literal52_tree);
    	            	}

    	            }
    	            break;
    	        // A '%' action block followed by a labelled expression, for example "%+a% x". The
    	        // trailing expression can itself be labelled or be any expression form.
    	        case 5 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	char_Literal53=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr340); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal53_tree = (object)adaptor.Create(char_Literal53);
    	            		adaptor.AddChild(root_0, char_Literal53_tree);
    	            	}
    	            	int cnt20 = 0;
    	            	do 
    	            	{
    	            	    int alt20 = 2;
    	            	    int LA20_0 = input.LA(1);

    	            	    if ( (LA20_0 == 15 || (LA20_0 >= 21 && LA20_0 <= 24)) )
    	            	    {
    	            	        alt20 = 1;
    	            	    }


    	            	    switch (alt20) 
    	            		{
    	            			case 1 :
    	            			    {
    	            			    	PushFollow(FOLLOW_scriptAction_in_expr342);
    	            			    	scriptAction50 = scriptAction();
    	            			    	followingStackPointer_--;
    	            			    	if (failed) return retval;
    	            			    	if ( backtracking == 0 ) adaptor.AddChild(root_0, scriptAction50.Tree);

    	            			    }
    	            			    break;

    	            			default:
    	            			    if ( cnt20 >= 1 ) goto loop20;
    	            			    if ( backtracking > 0 ) {failed = true; return retval;}
    	            		            EarlyExitException eee20 =
    	            		                new EarlyExitException(20, input);
    	            		            throw eee20;
    	            	    }
    	            	    cnt20++;
    	            	} while (true);

    	            	loop20:
    	            		;	// Stops C# compiler whining that label 'loop20' has no statements

    	            	char_Literal56=(IToken)input.LT(1);
    	            	Match(input,18,FOLLOW_18_in_expr345); if (failed) return retval;
    	            	if ( backtracking == 0 ) {char_Literal56_tree = (object)adaptor.Create(char_Literal56);
    	            		adaptor.AddChild(root_0, char_Literal56_tree);
    	            	}
    	            	PushFollow(FOLLOW_labelledExpr_in_expr347);
    	            	labelledExpr59 = labelledExpr();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, labelledExpr59.Tree);

    	            }
    	            break;
    	        // Two or more values in a row, for example "a b c". The loop requires at least one
    	        // extra value after the first.
    	        case 6 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_value_in_expr352);
    	            	value60 = value();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, value60.Tree);
    	            	int cnt21 = 0;
    	            	do 
    	            	{
    	            	    int alt21 = 2;
    	            	    int LA21_0 = input.LA(1);

    	            	    // The loop continues while the next token is a value (5 to 8). It
    	            	    // stops at a separator such as NL, '|' or ','.
    	            	    if ( ((LA21_0 >= Var && LA21_0 <= String)) )
    	            	    {
    	            	        alt21 = 1;
    	            	    }


    	            	    switch (alt21) 
    		            	{
    		            	    case 1 :
    		            	        {
    		            	        	PushFollow(FOLLOW_value_in_expr354);
    		            	        	value61 = value();
    		            	        	followingStackPointer_--;
    		            	        	if (failed) return retval;
    		            	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, value61.Tree);

    		            	        }
    		            	        break;

    		            	    default:
    		            	    	if ( cnt21 >= 1 ) goto loop21;
    		            	    	if ( backtracking > 0 ) {failed = true; return retval;}
    				                    EarlyExitException eee21 =
    				                        new EarlyExitException(21, input);
    				                    throw eee21;
    		            	}
    		            	cnt21++;
    	            	} while (true);

    	            	loop21:
    	            		;	// Stops C# compiler whining that label 'loop21' has no statements



    	            }
    	            break;

    	    }
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "ifExpr"
    public ltxParser.ifExpr_return ifExpr() // throws RecognitionException [1]
    {   
        // A condition alone, or a condition followed by an expression with an optional ",
        // expression" part. For example "{+a} b, c" matches ifTest "{+a}", then b, then c.
        ltxParser.ifExpr_return retval = new ltxParser.ifExpr_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal65 = null;
        ltxParser.ifTest_return ifTest62 = default(ltxParser.ifTest_return);

        ltxParser.labelledExpr_return labelledExpr63 = default(ltxParser.labelledExpr_return);

        ltxParser.labelledExpr_return labelledExpr64 = default(ltxParser.labelledExpr_return);

        ltxParser.ifTest_return ifTest66 = default(ltxParser.ifTest_return);


        object char_Literal65_tree=null;

        try 
    	{
    	    int alt23 = 2;
    	    // A second DFA decides whether an expression follows the condition. It must look past
    	    // the whole "{...}" block to see what comes next.
    	    alt23 = dfa24.Predict(input);
    	    switch (alt23) 
    	    {
    	        case 1 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_ifTest_in_ifExpr366);
    	            	ifTest62 = ifTest();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, ifTest62.Tree);
    	            	PushFollow(FOLLOW_labelledExpr_in_ifExpr368);
    	            	labelledExpr63 = labelledExpr();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, labelledExpr63.Tree);
    	            	// After the first expression, only ',' continues the condition's
    	            	// expression. NL or '|' ends it, and any other token is an error.
    	            	int alt22 = 2;
    	            	int LA22_0 = input.LA(1);

    	            	if ( (LA22_0 == 14) )
    	            	{
    	            	    // synpred1 speculatively matches ',' with backtracking raised and then
    	            	    // rewinds. Since LA(1) is already ',' here, the match succeeds and the
    	            	    // comma is attached to this condition.
    	            	    if ( (synpred1()) )
    	            	    {
    	            	        alt22 = 1;
    	            	    }
    	            	    else 
    	            	    {
    	            	        alt22 = 2;
    	            	    }
    	            	}
    	            	else if ( (LA22_0 == NL || LA22_0 == 16) )
    	            	{
    	            	    alt22 = 2;
    	            	}
    	            	else 
    	            	{
    	            	    if ( backtracking > 0 ) {failed = true; return retval;}
    	            	    NoViableAltException nvae_d22s0 =
    	            	        new NoViableAltException("95:24: ( ( ',' )=> ',' labelledExpr | () )", 23, 0, input);

    	            	    throw nvae_d22s0;
    	            	}
    	            	switch (alt22) 
    	            	{
    	            	    case 1 :
    	            	        {
    	            	        	char_Literal65=(IToken)input.LT(1);
    	            	        	Match(input,14,FOLLOW_14_in_ifExpr377); if (failed) return retval;
    	            	        	if ( backtracking == 0 ) {char_Literal65_tree = (object)adaptor.Create(char_Literal65);
    	            	        		adaptor.AddChild(root_0, char_Literal65_tree);
    	            	        	}
    	            	        	PushFollow(FOLLOW_labelledExpr_in_ifExpr379);
    	            	        	labelledExpr64 = labelledExpr();
    	            	        	followingStackPointer_--;
    	            	        	if (failed) return retval;
    	            	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, labelledExpr64.Tree);

    	            	        }
    	            	        break;
    	            	    // Empty alternative: nothing is consumed.
    	            	    case 2 :
    	            	        {
    	            	        	{
    	            	        	}


    	            	        }
    	            	        break;

    	            	}


    	            }
    	            break;
    	        // Condition with no following expression, for example "{+a}" right before NL or
    	        // '|'.
    	        case 2 :
    	            {
    	            	root_0 = (object)adaptor.GetNilNode();

    	            	PushFollow(FOLLOW_ifTest_in_ifExpr390);
    	            	ifTest66 = ifTest();
    	            	followingStackPointer_--;
    	            	if (failed) return retval;
    	            	if ( backtracking == 0 ) adaptor.AddChild(root_0, ifTest66.Tree);

    	            }
    	            break;

    	    }
    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "ifTest"
    public ltxParser.ifTest_return ifTest() // throws RecognitionException [1]
    {   
        // Matches '{' one-or-more events '}'. For example "{+a -b}" or "{=f(x)}".
        ltxParser.ifTest_return retval = new ltxParser.ifTest_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal67 = null;
        IToken char_Literal69 = null;
        ltxParser.scriptEvent_return scriptEvent68 = default(ltxParser.scriptEvent_return);


        object char_Literal67_tree=null;
        object char_Literal69_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	char_Literal67=(IToken)input.LT(1);
    	    	Match(input,19,FOLLOW_19_in_ifTest402); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal67_tree = (object)adaptor.Create(char_Literal67);
    	    		adaptor.AddChild(root_0, char_Literal67_tree);
    	    	}
    	    	int cnt25 = 0;
    	    	do 
    	    	{
    	    	    int alt25 = 2;
    	    	    int LA25_0 = input.LA(1);

    	    	    // An event starts with the same sign tokens as an action: '=' or '-', '+',
    	    	    // '!', '~'. "{}" raises EarlyExitException(25).
    	    	    if ( (LA25_0 == 15 || (LA25_0 >= 21 && LA25_0 <= 24)) )
    	    	    {
    	    	        alt25 = 1;
    	    	    }


    	    	    switch (alt25) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	PushFollow(FOLLOW_scriptEvent_in_ifTest404);
    		    	        	scriptEvent68 = scriptEvent();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, scriptEvent68.Tree);

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	if ( cnt25 >= 1 ) goto loop25;
    		    	    	if ( backtracking > 0 ) {failed = true; return retval;}
    				            EarlyExitException eee25 =
    				                new EarlyExitException(25, input);
    				            throw eee25;
    	    	    }
    	    	    cnt25++;
    	    	} while (true);

    	    	loop25:
    	    		;	// Stops C# compiler whining that label 'loop25' has no statements

    	    	char_Literal69=(IToken)input.LT(1);
    	    	// Token 20, '}', closes the condition.
    	    	Match(input,20,FOLLOW_20_in_ifTest407); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal69_tree = (object)adaptor.Create(char_Literal69);
    	    		adaptor.AddChild(root_0, char_Literal69_tree);
    	    	}

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "scriptEvent"
    public ltxParser.scriptEvent_return scriptEvent() // throws RecognitionException [1]
    {   
        // One signed test inside a condition: a sign followed by either Var with optional
        // arguments or a Num. For example "+a", "=f(1)" or "!3".
        ltxParser.scriptEvent_return retval = new ltxParser.scriptEvent_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken set70 = null;
        IToken Var71 = null;
        IToken Num73 = null;
        ltxParser.funArgs_return funArgs72 = default(ltxParser.funArgs_return);


        object Var71_tree=null;
        object Num73_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	set70=(IToken)input.LT(1);
    	    	// Set match for the sign token. A missing sign is a mismatched-set error.
    	    	if ( input.LA(1) == 15 || (input.LA(1) >= 21 && input.LA(1) <= 24) ) 
    	    	{
    	    	    input.Consume();
    	    	    if ( backtracking == 0 ) adaptor.AddChild(root_0, (object)adaptor.Create(set70));
    	    	    errorRecovery = false;failed = false;
    	    	}
    	    	else 
    	    	{
    	    	    if (backtracking > 0) {failed = true; return retval;}
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_scriptEvent419);    throw mse;
    	    	}

    	    	// After the sign, Var selects the named form and Num the numeric form. Time and
    	    	// String are not accepted here.
    	    	int alt27 = 2;
    	    	int LA27_0 = input.LA(1);

    	    	if ( (LA27_0 == Var) )
    	    	{
    	    	    alt27 = 1;
    	    	}
    	    	else if ( (LA27_0 == Num) )
    	    	{
    	    	    alt27 = 2;
    	    	}
    	    	else 
    	    	{
    	    	    if ( backtracking > 0 ) {failed = true; return retval;}
    	    	    NoViableAltException nvae_d27s0 =
    	    	        new NoViableAltException("104:34: ( ( Var ( funArgs )? ) | Num )", 27, 0, input);

    	    	    throw nvae_d27s0;
    	    	}
    	    	switch (alt27) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	{
    	    	        		Var71=(IToken)input.LT(1);
    	    	        		Match(input,Var,FOLLOW_Var_in_scriptEvent441); if (failed) return retval;
    	    	        		if ( backtracking == 0 ) {Var71_tree = (object)adaptor.Create(Var71);
    	    	        			adaptor.AddChild(root_0, Var71_tree);
    	    	        		}
    	    	        		int alt26 = 2;
    	    	        		int LA26_0 = input.LA(1);

    	    	        		// Token 25, '(', opens an argument list right after the name.
    	    	        		// Without it the event is just the signed name.
    	    	        		if ( (LA26_0 == 25) )
    	    	        		{
    	    	        		    alt26 = 1;
    	    	        		}
    	    	        		switch (alt26) 
    	    	        		{
    	    	        		    case 1 :
    	    	        		        {
    	    	        		        	PushFollow(FOLLOW_funArgs_in_scriptEvent443);
    	    	        		        	funArgs72 = funArgs();
    	    	        		        	followingStackPointer_--;
    	    	        		        	if (failed) return retval;
    	    	        		        	if ( backtracking == 0 ) adaptor.AddChild(root_0, funArgs72.Tree);

    	    	        		        }
    	    	        		        break;

    	    	        		}


    	    	        	}


    	    	        }
    	    	        break;
    	    	    // A numeric event takes no arguments.
    	    	    case 2 :
    	    	        {
    	    	        	Num73=(IToken)input.LT(1);
    	    	        	Match(input,Num,FOLLOW_Num_in_scriptEvent449); if (failed) return retval;
    	    	        	if ( backtracking == 0 ) {Num73_tree = (object)adaptor.Create(Num73);
    	    	        		adaptor.AddChild(root_0, Num73_tree);
    	    	        	}

    	    	        }
    	    	        break;

    	    	}


    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "scriptAction"
    public ltxParser.scriptAction_return scriptAction() // throws RecognitionException [1]
    {   
        // One signed action inside a '%' block: a sign token, a Var, and optional arguments.
        // Unlike scriptEvent, a Num is not accepted after the sign.
        ltxParser.scriptAction_return retval = new ltxParser.scriptAction_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken set74 = null;
        IToken Var75 = null;
        ltxParser.funArgs_return funArgs76 = default(ltxParser.funArgs_return);


        object Var75_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	set74=(IToken)input.LT(1);
    	    	if ( input.LA(1) == 15 || (input.LA(1) >= 21 && input.LA(1) <= 24) ) 
    	    	{
    	    	    input.Consume();
    	    	    if ( backtracking == 0 ) adaptor.AddChild(root_0, (object)adaptor.Create(set74));
    	    	    errorRecovery = false;failed = false;
    	    	}
    	    	else 
    	    	{
    	    	    if (backtracking > 0) {failed = true; return retval;}
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_scriptAction462);    throw mse;
    	    	}

    	    	// The action name must be a Var.
    	    	Var75=(IToken)input.LT(1);
    	    	Match(input,Var,FOLLOW_Var_in_scriptAction482); if (failed) return retval;
    	    	if ( backtracking == 0 ) {Var75_tree = (object)adaptor.Create(Var75);
    	    		adaptor.AddChild(root_0, Var75_tree);
    	    	}
    	    	int alt28 = 2;
    	    	int LA28_0 = input.LA(1);

    	    	// Arguments are taken only when '(' directly follows the name.
    	    	if ( (LA28_0 == 25) )
    	    	{
    	    	    alt28 = 1;
    	    	}
    	    	switch (alt28) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(FOLLOW_funArgs_in_scriptAction484);
    	    	        	funArgs76 = funArgs();
    	    	        	followingStackPointer_--;
    	    	        	if (failed) return retval;
    	    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, funArgs76.Tree);

    	    	        }
    	    	        break;

    	    	}


    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "funArgs"
    public ltxParser.funArgs_return funArgs() // throws RecognitionException [1]
    {   
        // Matches '(' value (':' value)* ')'. For example "(a)" or "(a:b:c)". At least one value
        // is required, so "()" is a mismatch.
        ltxParser.funArgs_return retval = new ltxParser.funArgs_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken char_Literal77 = null;
        IToken char_Literal80 = null;
        IToken char_Literal83 = null;
        ltxParser.value_return value78 = default(ltxParser.value_return);

        ltxParser.value_return value81 = default(ltxParser.value_return);


        object char_Literal77_tree=null;
        object char_Literal80_tree=null;
        object char_Literal83_tree=null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	char_Literal77=(IToken)input.LT(1);
    	    	Match(input,25,FOLLOW_25_in_funArgs497); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal77_tree = (object)adaptor.Create(char_Literal77);
    	    		adaptor.AddChild(root_0, char_Literal77_tree);
    	    	}
    	    	PushFollow(FOLLOW_value_in_funArgs499);
    	    	value78 = value();
    	    	followingStackPointer_--;
    	    	if (failed) return retval;
    	    	if ( backtracking == 0 ) adaptor.AddChild(root_0, value78.Tree);
    	    	do 
    	    	{
    	    	    int alt29 = 2;
    	    	    int LA29_0 = input.LA(1);

    	    	    // Token 11, ':', separates arguments. The loop has no minimum, so a single
    	    	    // argument is allowed.
    	    	    if ( (LA29_0 == 11) )
    	    	    {
    	    	        alt29 = 1;
    	    	    }


    	    	    switch (alt29) 
    		    	{
    		    	    case 1 :
    		    	        {
    		    	        	char_Literal80=(IToken)input.LT(1);
    		    	        	Match(input,11,FOLLOW_11_in_funArgs502); if (failed) return retval;
    		    	        	if ( backtracking == 0 ) {char_Literal80_tree = (object)adaptor.Create(char_Literal80);
    		    	        		adaptor.AddChild(root_0, char_Literal80_tree);
    		    	        	}
    		    	        	PushFollow(FOLLOW_value_in_funArgs504);
    		    	        	value81 = value();
    		    	        	followingStackPointer_--;
    		    	        	if (failed) return retval;
    		    	        	if ( backtracking == 0 ) adaptor.AddChild(root_0, value81.Tree);

    		    	        }
    		    	        break;

    		    	    default:
    		    	    	goto loop29;
    	    	    }
    	    	} while (true);

    	    	loop29:
    	    		;	// Stops C# compiler whining that label 'loop29' has no statements

    	    	char_Literal83=(IToken)input.LT(1);
    	    	// Token 26, ')', closes the list. A missing ')' is a mismatch reported by this
    	    	// rule.
    	    	Match(input,26,FOLLOW_26_in_funArgs508); if (failed) return retval;
    	    	if ( backtracking == 0 ) {char_Literal83_tree = (object)adaptor.Create(char_Literal83);
    	    		adaptor.AddChild(root_0, char_Literal83_tree);
    	    	}

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "declaration"
    public ltxParser.declaration_return declaration() // throws RecognitionException [1]
    {   
        // A line with no '=' is parsed as a right-hand value on its own and reported through
        // AddDeclaration.
        ltxParser.declaration_return retval = new ltxParser.declaration_return();
        retval.start = input.LT(1);

        object root_0 = null;

        ltxParser.rValue_return rValue84 = default(ltxParser.rValue_return);



        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	PushFollow(FOLLOW_rValue_in_declaration519);
    	    	rValue84 = rValue();
    	    	followingStackPointer_--;
    	    	if (failed) return retval;
    	    	if ( backtracking == 0 ) adaptor.AddChild(root_0, rValue84.Tree);
    	    	if ( backtracking == 0 )
    	    	{
    	    	   // Passes the source text of the whole right side. For a line "a, b" the hook
    	    	   // receives the text spanning both values.
    	    	   AddDeclaration(input.ToString(((rValue_return)rValue84).start,((rValue_return)rValue84).stop));
    	    	}

    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "value"
    public ltxParser.value_return value() // throws RecognitionException [1]
    {   
        // Matches any single value token: Var, Num, Time or String (5 to 8).
        ltxParser.value_return retval = new ltxParser.value_return();
        retval.start = input.LT(1);

        object root_0 = null;

        IToken set85 = null;

        try 
    	{
    	    {
    	    	root_0 = (object)adaptor.GetNilNode();

    	    	set85=(IToken)input.LT(1);
    	    	if ( (input.LA(1) >= Var && input.LA(1) <= String) ) 
    	    	{
    	    	    input.Consume();
    	    	    if ( backtracking == 0 ) adaptor.AddChild(root_0, (object)adaptor.Create(set85));
    	    	    errorRecovery = false;failed = false;
    	    	}
    	    	else 
    	    	{
    	    	    if (backtracking > 0) {failed = true; return retval;}
    	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
    	    	    RecoverFromMismatchedSet(input,mse,FOLLOW_set_in_value0);    throw mse;
    	    	}


    	    }

    	    retval.stop = input.LT(-1);

    		if ( backtracking == 0 )
    		{	retval.tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.start, (IToken) retval.stop);
    		}
    	}

        	catch (RecognitionException e) 
    	{
            ReportError(e);
            Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }
    #endregion


    #region Semantic Predicates
    // $ANTLR start synpred1
    public void synpred1_fragment() {
        {
        	// Only a ',' is matched. Match sets failed instead of throwing, because synpred1
        	// raises backtracking first.
        	Match(input,14,FOLLOW_14_in_synpred1372); if (failed) return ;

        }
    }

    /// <summary>
    /// Trial match used by ifExpr to decide whether a ',' belongs to the condition. It reports
    /// whether the fragment matched and leaves the input position unchanged.
    /// </summary>
    public bool synpred1() 
    {
        // Raising backtracking puts every rule into speculative mode. Match sets failed instead of
        // throwing, and no tree nodes or hooks are produced.
        backtracking++;
        // Marks the stream position so the trial match can be undone.
        int start = input.Mark();
    	try 
    	{
    	    synpred1_fragment(); // can never throw exception
    	}
    	catch (RecognitionException re) 
    	{
    	    // Any exception reaching here is only logged to standard error. The result is still
    	    // read from failed.
    	    Console.Error.WriteLine("impossible: "+re);
    	}
        // The result must be read before failed is cleared below.
        bool success = !failed;
        // Rewinding returns the input to the ',' so the chosen alternative can match it for real.
        input.Rewind(start);
        backtracking--;
        // Clears failed so the trial's outcome does not leak into the real parse that follows.
        failed = false;
        return success;
    }
    #endregion

    /// <summary>
    /// Called once per section, after the header and its line breaks and before the section's
    /// commands. sectionName includes the brackets; sectionType is "" when the header has no ':'
    /// part. The base version does nothing.
    /// </summary>
    public virtual void BeginSection(string sectionName, string sectionType)
    {
    }
    /// <summary>
    /// Called after the section's commands, including when the command list had reported a syntax
    /// error. The base version does nothing.
    /// </summary>
    public virtual void EndSection()
    {
    }
    /// <summary>
    /// Receives the full source text of a line that has no '=', such as a value list or expression.
    /// The base version does nothing.
    /// </summary>
    public virtual void AddDeclaration(string name)
    {
    }
    /// <summary>
    /// Receives the left-side token's text and the right side's full text, or "" when nothing
    /// follows '='. The base version does nothing.
    /// </summary>
    public virtual void AddAssignment(string name, string value)
    {
    }

    #region DFA
    /// <summary>
    /// Predictors for expr (dfa22) and ifExpr (dfa24). They are null until InitializeCyclicDFAs
    /// runs in the constructor, and both rules call Predict on them.
    /// </summary>
    protected DFA22 dfa22;
    protected DFA24 dfa24;

    /// <summary>
    /// Must run before any rule that reaches expr or ifExpr, which is why the constructor calls it
    /// right after the base constructor.
    /// </summary>
    private void InitializeCyclicDFAs()
    {
    	dfa22 = new DFA22(this);
    	dfa24 = new DFA24(this);
    }

    /// <summary>
    /// DFA22_eot through DFA22_transition are the state tables that the runtime DFA walks to
    /// predict expr's alternative. They must stay consistent with each other and with expr's six
    /// cases.
    /// </summary>
    private static readonly short[] DFA22_eot = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
    private static readonly short[] DFA22_eof = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
    private static readonly int[] DFA22_min = new int[] {
        5, 0, 4, 15, 0, 0, 0, 5, 15, 5, 4, 11, 0, 0, 5, 15, 11};
    private static readonly int[] DFA22_max = new int[] {
        19, 0, 18, 24, 0, 0, 0, 5, 25, 8, 19, 26, 0, 0, 8, 24, 26};
    private static readonly short[] DFA22_accept = new short[] {
        -1, 1, -1, -1, 4, 6, 2, -1, -1, -1, -1, -1, 5, 3, -1, -1, -1};
    private static readonly short[] DFA22_special = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};

    private static readonly short[] dfa22_transition_null = null;

    private static readonly short[] dfa22_transition0 = new short[] {
                7, -1, -1, -1, -1, -1, 7, 7, 7, 7};
    private static readonly short[] dfa22_transition1 = new short[] {
                16, 16, 16, 16};
    private static readonly short[] dfa22_transition2 = new short[] {
                6, 5, 5, 5, 5, -1, -1, -1, -1, -1, 6, -1, 6, -1, 4};
    private static readonly short[] dfa22_transition3 = new short[] {
                2, 2, 2, 2, -1, -1, -1, -1, -1, -1, -1, -1, -1, 3, 1};
    private static readonly short[] dfa22_transition4 = new short[] {
                8};
    private static readonly short[] dfa22_transition5 = new short[] {
                13, 12, 12, 12, 12, -1, -1, -1, -1, -1, 13, -1, 13, -1, 12, 12};
    private static readonly short[] dfa22_transition6 = new short[] {
                14, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 15};
    private static readonly short[] dfa22_transition7 = new short[] {
                11, 11, 11, 11};
    private static readonly short[] dfa22_transition8 = new short[] {
                7, -1, -1, 10, -1, -1, 7, 7, 7, 7, 9};
    private static readonly short[] dfa22_transition9 = new short[] {
                7, -1, -1, 10, -1, -1, 7, 7, 7, 7};

    /// <summary>
    /// One transition row per DFA state, in state order. A null row marks a state with no outgoing
    /// transitions.
    /// </summary>
    private static readonly short[][] DFA22_transition = new short[][] {
                dfa22_transition3, dfa22_transition_null, dfa22_transition2, dfa22_transition0,
                dfa22_transition_null, dfa22_transition_null, dfa22_transition_null, dfa22_transition4,
                dfa22_transition8, dfa22_transition7, dfa22_transition5, dfa22_transition6,
                dfa22_transition_null, dfa22_transition_null, dfa22_transition1, dfa22_transition9,
                dfa22_transition6};

    /// <summary>
    /// Binds the expr decision tables to this recognizer so that Predict can read the token stream
    /// and report errors through it.
    /// </summary>
    protected class DFA22 : DFA
    {
        public DFA22(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 22;
            this.eot = DFA22_eot;
            this.eof = DFA22_eof;
            this.min = DFA22_min;
            this.max = DFA22_max;
            this.accept = DFA22_accept;
            this.special = DFA22_special;
            this.transition = DFA22_transition;
        }

        /// <summary>
        /// Text used to describe the decision when prediction fails. It names the six expr forms in
        /// the same order as expr's case numbers.
        /// </summary>
        override public string Description
        {
            get { return "85:1: expr : ( ifExpr | value | '%' ( scriptAction )+ '%' | value '%' ( scriptAction )+ '%' | '%' ( scriptAction )+ '%' labelledExpr | value ( value )+ );"; }
        }

    }
    /// <summary>
    /// State tables for the ifExpr decision. ifExpr's switch depends on the alternative numbers
    /// these tables produce.
    /// </summary>
    private static readonly short[] DFA24_eot = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
    private static readonly short[] DFA24_eof = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
    private static readonly int[] DFA24_min = new int[] {
        19, 15, 5, 15, 15, 5, 4, 11, 0, 0, 5, 15, 11};
    private static readonly int[] DFA24_max = new int[] {
        19, 24, 6, 25, 24, 8, 19, 26, 0, 0, 8, 24, 26};
    private static readonly short[] DFA24_accept = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, 2, 1, -1, -1, -1};
    private static readonly short[] DFA24_special = new short[] {
        -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};

    private static readonly short[] dfa24_transition_null = null;

    private static readonly short[] dfa24_transition0 = new short[] {
                2, -1, -1, -1, -1, 6, 2, 2, 2, 2};
    private static readonly short[] dfa24_transition1 = new short[] {
                7, 7, 7, 7};
    private static readonly short[] dfa24_transition2 = new short[] {
                10, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 11};
    private static readonly short[] dfa24_transition3 = new short[] {
                12, 12, 12, 12};
    private static readonly short[] dfa24_transition4 = new short[] {
                3, 4};
    private static readonly short[] dfa24_transition5 = new short[] {
                2, -1, -1, -1, -1, -1, 2, 2, 2, 2};
    private static readonly short[] dfa24_transition6 = new short[] {
                2, -1, -1, -1, -1, 6, 2, 2, 2, 2, 5};
    private static readonly short[] dfa24_transition7 = new short[] {
                1};
    private static readonly short[] dfa24_transition8 = new short[] {
                8, 9, 9, 9, 9, -1, -1, -1, -1, -1, 8, -1, 8, -1, 9, 9};

    /// <summary>
    /// One transition row per DFA state for ifExpr, in state order. Null rows are states with no
    /// outgoing transitions.
    /// </summary>
    private static readonly short[][] DFA24_transition = new short[][] {
                dfa24_transition7, dfa24_transition5, dfa24_transition4, dfa24_transition6,
                dfa24_transition0, dfa24_transition1, dfa24_transition8, dfa24_transition2,
                dfa24_transition_null, dfa24_transition_null, dfa24_transition3, dfa24_transition0,
                dfa24_transition2};

    /// <summary>
    /// Binds the ifExpr decision tables to this recognizer.
    /// </summary>
    protected class DFA24 : DFA
    {
        public DFA24(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 24;
            this.eot = DFA24_eot;
            this.eof = DFA24_eof;
            this.min = DFA24_min;
            this.max = DFA24_max;
            this.accept = DFA24_accept;
            this.special = DFA24_special;
            this.transition = DFA24_transition;
        }

        /// <summary>
        /// Describes the two ifExpr forms and the ',' predicate. It is used when no alternative can
        /// be predicted.
        /// </summary>
        override public string Description
        {
            get { return "94:1: ifExpr : ( ifTest labelledExpr ( ( ',' )=> ',' labelledExpr | () ) | ifTest );"; }
        }

    }


    #endregion

    #region Follow sets
    /// <summary>
    /// Each follow set lists the token types that may come after one particular element. The sets
    /// are passed to Match, PushFollow and set recovery so error recovery can resynchronize at a
    /// legal token.
    /// </summary>
    public static readonly BitSet FOLLOW_NL_in_script38 = new BitSet(new ulong[]{0x0000000000001010UL});
    public static readonly BitSet FOLLOW_section_in_script41 = new BitSet(new ulong[]{0x0000000000001002UL});
    public static readonly BitSet FOLLOW_sectionName_in_section55 = new BitSet(new ulong[]{0x0000000000000800UL});
    public static readonly BitSet FOLLOW_11_in_section57 = new BitSet(new ulong[]{0x0000000000000020UL});
    public static readonly BitSet FOLLOW_sectionType_in_section59 = new BitSet(new ulong[]{0x0000000000000010UL});
    public static readonly BitSet FOLLOW_NL_in_section61 = new BitSet(new ulong[]{0x00000000000C01F2UL});
    public static readonly BitSet FOLLOW_commandList_in_section66 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_sectionName_in_section73 = new BitSet(new ulong[]{0x0000000000000010UL});
    public static readonly BitSet FOLLOW_NL_in_section75 = new BitSet(new ulong[]{0x00000000000C01F2UL});
    public static readonly BitSet FOLLOW_commandList_in_section80 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_12_in_sectionName94 = new BitSet(new ulong[]{0x0000000000000060UL});
    public static readonly BitSet FOLLOW_label_in_sectionName96 = new BitSet(new ulong[]{0x0000000000000060UL});
    public static readonly BitSet FOLLOW_set_in_sectionName99 = new BitSet(new ulong[]{0x0000000000002000UL});
    public static readonly BitSet FOLLOW_13_in_sectionName107 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_Var_in_sectionType119 = new BitSet(new ulong[]{0x0000000000004002UL});
    public static readonly BitSet FOLLOW_14_in_sectionType122 = new BitSet(new ulong[]{0x0000000000000020UL});
    public static readonly BitSet FOLLOW_Var_in_sectionType124 = new BitSet(new ulong[]{0x0000000000004002UL});
    public static readonly BitSet FOLLOW_14_in_sectionType128 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_command_in_commandList142 = new BitSet(new ulong[]{0x0000000000000010UL});
    public static readonly BitSet FOLLOW_NL_in_commandList144 = new BitSet(new ulong[]{0x00000000000C01F2UL});
    public static readonly BitSet FOLLOW_assignment_in_command159 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_declaration_in_command164 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_lValue_in_assignment175 = new BitSet(new ulong[]{0x0000000000008000UL});
    public static readonly BitSet FOLLOW_15_in_assignment177 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_rValue_in_assignment179 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_lValue_in_assignment186 = new BitSet(new ulong[]{0x0000000000008000UL});
    public static readonly BitSet FOLLOW_15_in_assignment188 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_set_in_lValue0 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_array_in_rValue223 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_list_in_rValue228 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_labelledExpr_in_array239 = new BitSet(new ulong[]{0x0000000000010002UL});
    public static readonly BitSet FOLLOW_16_in_array242 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_labelledExpr_in_array244 = new BitSet(new ulong[]{0x0000000000010002UL});
    public static readonly BitSet FOLLOW_value_in_list258 = new BitSet(new ulong[]{0x0000000000004000UL});
    public static readonly BitSet FOLLOW_14_in_list261 = new BitSet(new ulong[]{0x00000000000001E0UL});
    public static readonly BitSet FOLLOW_value_in_list263 = new BitSet(new ulong[]{0x0000000000004002UL});
    public static readonly BitSet FOLLOW_14_in_list267 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_label_in_labelledExpr280 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_expr_in_labelledExpr283 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_Var_in_label294 = new BitSet(new ulong[]{0x0000000000020000UL});
    public static readonly BitSet FOLLOW_17_in_label296 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_ifExpr_in_expr308 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_value_in_expr313 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_18_in_expr318 = new BitSet(new ulong[]{0x0000000001E08000UL});
    public static readonly BitSet FOLLOW_scriptAction_in_expr320 = new BitSet(new ulong[]{0x0000000001E48000UL});
    public static readonly BitSet FOLLOW_18_in_expr323 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_value_in_expr328 = new BitSet(new ulong[]{0x0000000000040000UL});
    public static readonly BitSet FOLLOW_18_in_expr330 = new BitSet(new ulong[]{0x0000000001E08000UL});
    public static readonly BitSet FOLLOW_scriptAction_in_expr332 = new BitSet(new ulong[]{0x0000000001E48000UL});
    public static readonly BitSet FOLLOW_18_in_expr335 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_18_in_expr340 = new BitSet(new ulong[]{0x0000000001E08000UL});
    public static readonly BitSet FOLLOW_scriptAction_in_expr342 = new BitSet(new ulong[]{0x0000000001E48000UL});
    public static readonly BitSet FOLLOW_18_in_expr345 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_labelledExpr_in_expr347 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_value_in_expr352 = new BitSet(new ulong[]{0x00000000000001E0UL});
    public static readonly BitSet FOLLOW_value_in_expr354 = new BitSet(new ulong[]{0x00000000000001E2UL});
    public static readonly BitSet FOLLOW_ifTest_in_ifExpr366 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_labelledExpr_in_ifExpr368 = new BitSet(new ulong[]{0x0000000000004002UL});
    public static readonly BitSet FOLLOW_14_in_ifExpr377 = new BitSet(new ulong[]{0x00000000000C01E0UL});
    public static readonly BitSet FOLLOW_labelledExpr_in_ifExpr379 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_ifTest_in_ifExpr390 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_19_in_ifTest402 = new BitSet(new ulong[]{0x0000000001E08000UL});
    public static readonly BitSet FOLLOW_scriptEvent_in_ifTest404 = new BitSet(new ulong[]{0x0000000001F08000UL});
    public static readonly BitSet FOLLOW_20_in_ifTest407 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_set_in_scriptEvent419 = new BitSet(new ulong[]{0x0000000000000060UL});
    public static readonly BitSet FOLLOW_Var_in_scriptEvent441 = new BitSet(new ulong[]{0x0000000002000002UL});
    public static readonly BitSet FOLLOW_funArgs_in_scriptEvent443 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_Num_in_scriptEvent449 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_set_in_scriptAction462 = new BitSet(new ulong[]{0x0000000000000020UL});
    public static readonly BitSet FOLLOW_Var_in_scriptAction482 = new BitSet(new ulong[]{0x0000000002000002UL});
    public static readonly BitSet FOLLOW_funArgs_in_scriptAction484 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_25_in_funArgs497 = new BitSet(new ulong[]{0x00000000000001E0UL});
    public static readonly BitSet FOLLOW_value_in_funArgs499 = new BitSet(new ulong[]{0x0000000004000800UL});
    public static readonly BitSet FOLLOW_11_in_funArgs502 = new BitSet(new ulong[]{0x00000000000001E0UL});
    public static readonly BitSet FOLLOW_value_in_funArgs504 = new BitSet(new ulong[]{0x0000000004000800UL});
    public static readonly BitSet FOLLOW_26_in_funArgs508 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_rValue_in_declaration519 = new BitSet(new ulong[]{0x0000000000000002UL});
    public static readonly BitSet FOLLOW_set_in_value0 = new BitSet(new ulong[]{0x0000000000000002UL});
    /// <summary>
    /// Follow set used while synpred1 runs its trial match of ','.
    /// </summary>
    public static readonly BitSet FOLLOW_14_in_synpred1372 = new BitSet(new ulong[]{0x0000000000000002UL});

    #endregion

    #region Fields
    /// <summary>
    /// The adaptor creates every tree node. It defaults to CommonTreeAdaptor, and a different
    /// adaptor can be assigned through TreeAdaptor before calling script.
    /// </summary>
    protected Antlr.Runtime.Tree.ITreeAdaptor adaptor = new Antlr.Runtime.Tree.CommonTreeAdaptor();
    #endregion

    #region Constructors
    /// <summary>
    /// Passes the token stream to the base recognizer, then builds the two DFAs that expr and
    /// ifExpr need.
    /// </summary>
    public ltxParser( ITokenStream input )
    	: base(input)
    {
    	InitializeCyclicDFAs();
    	// Sets up the base recognizer's memo table. None of the rules in this class read or write
    	// it.
    	ruleMemo = new IDictionary[23];
    }


    /// <summary>
    /// Lets a caller replace the node factory. Set it before parsing so that every node in one tree
    /// comes from the same adaptor.
    /// </summary>
    public Antlr.Runtime.Tree.ITreeAdaptor TreeAdaptor
    {
    	get { return this.adaptor; }
    	set { this.adaptor = value; }
    }
    /// <summary>
    /// Names used by the base class when it formats error messages.
    /// </summary>
    override public string[] TokenNames
    {
    	get { return ltxParser.tokenNames; }
    }

    /// <summary>
    /// Returns a fixed grammar file path string.
    /// </summary>
    override public string GrammarFileName
    {
    	get { return "C:\\Users\\developer\\Files\\Programming\\Stalker Mod Manager\\utilities\\tree matching\\parsers\\ltx\\ltx.g"; }
    }
    #endregion

    #region Return scopes
    /// <summary>
    /// Result of script. tree is assigned only when the rule completes outside backtracking; after
    /// a caught error it stays null.
    /// </summary>
    public class script_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of section. Its start and stop bracket the header, line breaks and commands.
    /// </summary>
    public class section_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of sectionName. Its start-to-stop range, from '[' to ']', is turned back into text
    /// for BeginSection's first argument.
    /// </summary>
    public class sectionName_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of sectionType. Its token range becomes BeginSection's second argument.
    /// </summary>
    public class sectionType_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class commandList_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class command_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class assignment_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of lValue. Its single-token range is the name passed to AddAssignment.
    /// </summary>
    public class lValue_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of rValue. Its token range becomes the value passed to AddAssignment, or the text
    /// passed to AddDeclaration.
    /// </summary>
    public class rValue_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class array_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class list_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class labelledExpr_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class label_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of expr, whichever of the six forms was matched.
    /// </summary>
    public class expr_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class ifExpr_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class ifTest_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class scriptEvent_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class scriptAction_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class funArgs_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    public class declaration_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }

    /// <summary>
    /// Result of value, holding the one consumed value token as its start and stop.
    /// </summary>
    public class value_return : ParserRuleReturnScope
    {
        internal object tree;
        override public object Tree
        {
            get { return tree; }
        }
    }
    #endregion


}
