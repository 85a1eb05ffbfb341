/*
 * Stand-in for the native library UserAdminCrypt.dll, which User.cs calls to encrypt the
 * Password element of the rights file. The real library can't be had here: this one is a small
 * keyed, reversible block cipher of its own, so a rights file written with the real library does
 * not decrypt with it. Mono finds it as libUserAdminCrypt.so beside UserAdministrator.exe.
 *
 * Both functions write into their first buffer, at most size bytes, from the second buffer of
 * the given length, and return the number of bytes written, 0 on failure. Encrypt works in 8-byte
 * blocks padded with NUL bytes, so an empty text still gives one block; Decrypt reverses it and
 * leaves the padding for the caller to cut at the first NUL.
 */
#include <stdint.h>

#define BLOCK 8
#define ROUNDS 16

static const uint32_t key[4] = { 0x5553524Bu, 0x41444D31u, 0x9E3779B9u, 0x2545F491u };

static uint32_t round_function(uint32_t half, int round)
{
	uint32_t k = key[round & 3] + (uint32_t)round * 0x9E3779B9u;
	return (((half << 4) ^ (half >> 5)) + half) ^ k;
}

static uint32_t load(const unsigned char *p)
{
	return (uint32_t)p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24;
}

static void store(unsigned char *p, uint32_t v)
{
	p[0] = (unsigned char)v;
	p[1] = (unsigned char)(v >> 8);
	p[2] = (unsigned char)(v >> 16);
	p[3] = (unsigned char)(v >> 24);
}

/* A Feistel network: decrypting runs the rounds backwards. */
static void crypt_block(unsigned char *out, const unsigned char *in, int decrypt)
{
	uint32_t left = load(in), right = load(in + 4), t;
	int i;
	for (i = 0; i < ROUNDS; i++)
	{
		int round = decrypt ? ROUNDS - 1 - i : i;
		if (decrypt)
		{
			t = left;
			left = right ^ round_function(left, round);
			right = t;
		}
		else
		{
			t = right;
			right = left ^ round_function(right, round);
			left = t;
		}
	}
	store(out, left);
	store(out + 4, right);
}

int Encrypt(unsigned char *encrypted, int size, const unsigned char *decrypted, int decryptedSize)
{
	int length = decryptedSize <= 0 ? BLOCK : (decryptedSize + BLOCK - 1) / BLOCK * BLOCK;
	int i, j;
	if (encrypted == 0 || decryptedSize < 0 || length > size)
		return 0;
	for (i = 0; i < length; i += BLOCK)
	{
		unsigned char block[BLOCK];
		for (j = 0; j < BLOCK; j++)
			block[j] = i + j < decryptedSize ? decrypted[i + j] : 0;
		crypt_block(encrypted + i, block, 0);
	}
	return length;
}

int Decrypt(unsigned char *decrypted, int size, const unsigned char *encrypted, int encryptedSize)
{
	int i;
	if (decrypted == 0 || encrypted == 0 || encryptedSize <= 0 || encryptedSize % BLOCK != 0 || encryptedSize > size)
		return 0;
	for (i = 0; i < encryptedSize; i += BLOCK)
		crypt_block(decrypted + i, encrypted + i, 1);
	return encryptedSize;
}
