/*
 * Holds a MIPS assembly program as a constant string, for use as input by other code in the
 * application.
 */
namespace Assembler2
{
    class Code
    {
        /// <summary>
        /// The verbatim literal keeps the tabs and line breaks as written. The program relies on
        /// branch delay slots: the instruction after each branch always runs, so later decrements
        /// undo increments made when the branch falls through.
        /// </summary>
        public const string ASM = @"# assembler directives
	.text
	.globl main

	# start of the program
main:
	add  $t2, $0, 1			# Initialise $t2 to 1
	addi $t0, $0, 2			# Initialise $t0 to 2
	addi $t3, $0, 1000		# Initialise $t3 to 1000

main.loop:
	addi $t1, $0, 2			# Reset $t1 to 2

main.innerloop:
	div  $t0, $t1			# Compute $t0 / $t1
	mfhi $t4				# Move the remainder into $t4

	beq  $t4, $0, main.loop		# If the remainder is zero then $t0 has a non-trivial factor
	addi $t0, $t0, 1			# Increment $t0 in the branch delay slot

	addi $t0, $t0, -1			# After the delay slot, we need to decrement $t0

	sub  $t4, $t1, $t2		# $t4 = $t1 - $t2
	bltz $t4, main.innerloop	# If $t4 < 0 (i.e. $t1 < $t2) then loop
	addi $t1, $t1, 1			# Increment $t1 in the branch delay slot

	addi $t2, $t2, 1			# Increment $t2

	sub  $t4, $t2, $t3		# $t4 = $t2 - $t3
	bltz $t4, main.loop		# If $t4 < 0 (i.e. $t2 < $t3) then loop
	addi $t0, $t0, 1			# Increment $t0 in the branch delay slot

	addi $t0, $t0, -1			# Decrement $t0 after final iteration
						# to leave the result in $t0

	# Another assembler directive
	.end main";
    }
}
